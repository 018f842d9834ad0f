/*
 * Replaces the attached Text with Lingua's string for key on Start and on each later enable. For
 * any language but English, it then shrinks the font from its Start-time size one point at a time
 * while the text overflows.
 */
using UnityEngine;
using UnityEngine.UI;

public class TraduzirTexto : MonoBehaviour {

	Text txt;
	public int size_original;
	public string key;

	// Use this for initialization
	void Start () {
	
		txt = this.GetComponent<Text>();

		size_original = txt.fontSize;
		Traduzir();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Traduzir(){

		if ( Lingua.lingua.ativo && Lingua.lingua.GetString(key,"???" )!=null ){

			txt.text = Lingua.lingua.GetString(key,txt.text );

		}

		AtualizarSize();

		

	}

	void OnEnable(){
		if ( Lingua.lingua!=null && txt!=null ){
			Traduzir();
		}
	}

	public void AtualizarSize(){
		
		txt.fontSize = size_original;

		if (Lingua.lingua.lang != Lingua.Lang.english){

			// Loops only while the preferred size exceeds both the width and the height, and stops
			// once the size drops below 1.
			while( txt.rectTransform.rect.width < txt.preferredWidth &&
			      txt.rectTransform.rect.height < txt.preferredHeight){
				
				
				txt.fontSize--;
				
				if (txt.fontSize<1){
					return;
				}
			}
			
		}else{
			txt.fontSize = size_original;
		}
		
	}

}
