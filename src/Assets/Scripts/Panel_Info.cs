using UnityEngine;
using UnityEngine.UI;

public class Panel_Info : Panel_Script
{
    public Text txt_info;
    public RectTransform content;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetPainel(string str)
    {
        txt_info.text = str;
        // Grows the scroll content to the text's full height, keeping its width, so the whole
        // string can scroll into view.
        content.sizeDelta = new Vector2(content.sizeDelta.x, txt_info.preferredHeight);

    }
}
