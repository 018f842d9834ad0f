/*
 * For any system language but English, loads a key=value table from Resources/Lingua named after
 * that language, and GetString returns its text or the caller's default. Lines without '=', or
 * starting with it, are skipped, and a repeated key keeps its last value. ativo is true only when
 * a table loaded.
 */
using UnityEngine;
using System.Collections.Generic;

public class Lingua : MonoBehaviour {

	public enum Lang { english, portuguese }

	public static Lingua lingua;

	public Lang lang;
	public bool ativo;

	Dictionary<string, string> textos;

	void Awake () {
		lingua = this;
		SystemLanguage sistema = Application.systemLanguage;
		lang = sistema == SystemLanguage.Portuguese ? Lang.portuguese : Lang.english;
		if (sistema != SystemLanguage.English) {
			TextAsset tabela = Resources.Load<TextAsset>("Lingua/" + sistema);
			if (tabela != null) {
				textos = new Dictionary<string, string>();
				foreach (string linha in tabela.text.Split('\n')) {
					int i = linha.IndexOf('=');
					if (i > 0)
						textos[linha.Substring(0, i).Trim()] = linha.Substring(i + 1).Trim();
				}
			}
		}
		ativo = textos != null;
	}

	public string GetString (string key, string defaultText) {
		string texto;
		if (textos != null && textos.TryGetValue(key, out texto))
			return texto;
		return defaultText;
	}
}
