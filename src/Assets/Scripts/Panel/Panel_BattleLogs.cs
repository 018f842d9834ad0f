/*
 * Lists the account's battle logs as a vertical column of rows. A static instance set in Awake
 * exposes the win/loss colours and sprites that each row reads. SetPainel destroys the old rows
 * and starts Instanciar, which builds one row per log while the loading indicator is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Panel_BattleLogs : MonoBehaviour
{
    public RectTransform content;
    public GameObject prefab_battleLog;

    public Color verde;
    public Color vermelho;

    public Sprite sprite_verde;
    public Sprite sprite_vermelho;

    public static Panel_BattleLogs panel_battleLogs;

    public Text txt_noExist;

    void Awake()
    {
        panel_battleLogs = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetPainel()
    {
        foreach (Transform child in content.transform)
        {
            Destroy(child.gameObject);
        }

        StartCoroutine("Instanciar");
    }

    public IEnumerator Instanciar()
    {
        Server_Script.server.Loading(true);
        yield return new WaitForFixedUpdate();

        for (int i = 0; i < Arena_Script.arena.battleLogs.Count; i++)
        {
            GameObject child = Instantiate(prefab_battleLog);
            child.transform.SetParent(content.transform, false);
            // Rows are stacked 70 units apart, and the yield after rows 0, 3, 6 and so on spreads
            // the building over frames.
            child.GetComponent<RectTransform>().anchoredPosition += new Vector2(0, -i * 70);

            child.GetComponent<Panel_BattleLog>().SetPainel(Arena_Script.arena.battleLogs[i]);

            if (i % 3 == 0)
                yield return new WaitForEndOfFrame();
        }

        if (Arena_Script.arena.battleLogs.Count == 0)
        {
            txt_noExist.gameObject.SetActive(true);
        }
        else
        {
            txt_noExist.gameObject.SetActive(false);
            // The height fits every row plus 100, so 5 logs give 450.
            content.sizeDelta = new Vector2(content.sizeDelta.x, (Arena_Script.arena.battleLogs.Count * 70) + 100);
        }

        Server_Script.server.Loading(false);
    }
}
