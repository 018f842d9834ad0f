/*
 * Fills one battle-history row and, when clicked, opens the opponent's profile. SetPainel reads a
 * BattleLog from the local player's side: it decides which recorded player is "You", picks the
 * matching trophy count and result, and formats the elapsed time. Clicar starts a chain of server
 * requests whose replies come back through methods named by string. Stats build a new Jogador,
 * then profile data adds wins, stars, traits and deck. An optional Facebook picture is loaded
 * before AbrirPerfil shows the result.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Panel_BattleLog : MonoBehaviour
{
    public Text txt_jogador;
    public Text txt_jogador2;
    public Text txt_tempo;
    public Text txt_win;
    public Text txt_trofeus;

    public Image img_panel;
    public BattleLog log;

    public Jogador jogador;

    public string nome_outro;
    public string nome1;
    public string nome2;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetPainel(BattleLog log)
    {
        this.log = log;

        bool ganhou = false;
        int trofeus = 0;

        // log.ganhou is read from the first player's side, where 1 means that player won; so when
        // the local player is the second one, 0 is a win. Each side also has its own trophy field.
        if (log.jogador == Conta.conta.Jogador.Nome)
        {
            nome_outro = log.jogador2;

            nome1 = Lingua.lingua.GetString("you", "You");
            nome2 = log.jogador2;

            trofeus = log.trofeus;

            if (log.ganhou == 1)
                ganhou = true;
            else
                ganhou = false;
        }
        else
        {
            nome1 = log.jogador;
            nome2 = Lingua.lingua.GetString("you", "You");

            nome_outro = log.jogador;

            trofeus = log.trofeus2;

            if (log.ganhou == 0)
                ganhou = true;
            else
                ganhou = false;
        }

        if (ganhou)
        {
            txt_win.color = Panel_BattleLogs.panel_battleLogs.verde;
            img_panel.sprite = Panel_BattleLogs.panel_battleLogs.sprite_verde;
        }
        else
        {
            txt_win.color = Panel_BattleLogs.panel_battleLogs.vermelho;
            img_panel.sprite = Panel_BattleLogs.panel_battleLogs.sprite_vermelho;
        }

        string signal = string.Empty;

        // A zero change shows no sign; otherwise the sign follows the result, so a loss with 15
        // trophies reads "-15".
        if (trofeus != 0)
        {
            if (ganhou)
                signal = "+";
            else
                signal = "-";
        }

        txt_trofeus.text = signal + trofeus;

        txt_jogador.text = nome1;
        txt_jogador2.text = nome2;

        if (ganhou)
        {
            txt_win.text = Lingua.lingua.GetString("youWon", "You Won");
        }
        else
        {
            txt_win.text = Lingua.lingua.GetString("youLost", "You Lost");
        }

        string tempo = string.Empty;

        // log.hora is treated as seconds elapsed and floored to one unit: 7200 gives "2h", and 59
        // or any negative value gives "< 1m".
        if (log.hora < 60)
        {
            tempo = "< 1m";
        }
        else if (log.hora >= 60 && log.hora < 3600)
        {
            tempo = Mathf.FloorToInt(log.hora / 60f) + "m";
        }
        else if (log.hora >= 3600 && log.hora < 86400)
        {
            tempo = Mathf.FloorToInt(log.hora / 3600f) + "h";
        }
        else if (log.hora >= 86400)
        {
            tempo = Mathf.FloorToInt(log.hora / 86400f) + "d";
        }

        tempo += " Ago";

        txt_tempo.text = tempo;
    }

    public void Clicar()
    {
        WWWForm form = new WWWForm();

        form.AddField("username", nome_outro);

        // The reply is routed back to this component through the method name
        // "ReceberJogadorStats".
        Pedido pedido = new Pedido(Server_Script.GetJogadorPvpURL, form, this, "ReceberJogadorStats", "", true);

        Server_Script.server.SetDados(pedido);
    }

    /// <summary>
    /// Row 0 holds name, level, trophies, rank and Facebook id, in that order. The photo starts as
    /// the default avatar, and ReceberJogadorPerfil checks for that to decide whether to fetch a
    /// picture.
    /// </summary>
    public void ReceberJogadorStats(Dados d)
    {
        string[,] s = d.dados;

        jogador = new Jogador();
        jogador.Nome = s[0, 0];
        jogador.Nivel = int.Parse(s[0, 1]);
        jogador.TrofeusPvp = int.Parse(s[0, 2]);

        jogador.Rank = int.Parse(s[0, 3]);
        jogador.facebook_id = s[0, 4];
        jogador.Foto = Conta.conta.AvatarDefault;

        GetPerfilServer();
    }

    public void GetPerfilServer()
    {
        WWWForm form = new WWWForm();

        form.AddField("username", nome_outro);

        Pedido pedido = new Pedido(Server_Script.GetJogadorProfileURL, form, this, "ReceberJogadorPerfil", "", true);

        Server_Script.server.SetDados(pedido);
    }

    /// <summary>
    /// Row 0 holds wins and games. Row 1 holds one star value per stage, and each positive value
    /// counts one less, so 3 adds 2. Row 2 holds a trait count and then id/level pairs; with a
    /// count of 2 they sit in columns 1-2 and 3-4, and levels are clamped to the maximum. Row 3 is
    /// skipped, and rows 4 onward are cards.
    /// </summary>
    public static void PreencherPerfil(Jogador jogador, Dados d)
    {
        string[,] s = d.dados;

        jogador.WinsPvp = int.Parse(s[0, 0]);
        jogador.JogosPvp = int.Parse(s[0, 1]);

        int estrelas = 0;

        for (int i = 0; i < Conta.conta.Stages.Length; i++)
        {
            if (int.Parse(s[1, i]) > 0)
                estrelas += int.Parse(s[1, i]) - 1;
        }

        jogador.Estrelas = estrelas;

        if (s[2, 0] != string.Empty)
        {
            for (int i = 0; i < int.Parse(s[2, 0]); i++)
            {
                Trait trait = new Trait(Lista_Traits.GetTraitPorId(s[2, (i + 1) * 2 - 1]), int.Parse(s[2, (i + 1) * 2]));
                if (trait.Nivel > trait.NivelMax)
                    trait.Nivel = trait.NivelMax;

                jogador.traits.Add(trait);
            }
        }

        jogador.Vida = jogador.GetVidaTrait(false);

        // Cards are appended, so the deck is emptied first to drop cards from an earlier fill.
        jogador.deck.deck.Clear();

        for (int i = 4; i < d.x_size; i++)
        {
            if (s[i, 0] != null)
            {
                Carta carta = new Carta(Lista_Cartas.cartas[int.Parse(s[i, 0])], true, jogador);
                carta.Xp = int.Parse(s[i, 1]);
                carta.Upgrades = int.Parse(s[i, 2]);
                carta = Carta.CalcularNivelXpCarta(carta);
                carta = Carta.CalcularStatsCarta(carta);

                jogador.deck.AdicionarCarta(carta);
            }
        }
    }

    public void ReceberJogadorPerfil(Dados d)
    {
        PreencherPerfil(jogador, d);

        // A picture is fetched only for a Facebook id that is not empty or "0", while the photo is
        // still the default. The coroutine opens the profile itself, so the return skips the
        // direct call.
        if (jogador.facebook_id != string.Empty && jogador.facebook_id != "0")
        {
            if (jogador.Foto == null || jogador.Foto == Conta.conta.AvatarDefault)
            {
                StartCoroutine("GetFBProfilePicture");
                return;
            }
        }

        AbrirPerfil();
    }

    public IEnumerator GetFBProfilePicture()
    {
        Server_Script.server.Loading(true);
        WWW url = new WWW(System.Uri.EscapeUriString("https://graph.facebook.com/" + jogador.facebook_id + "/picture?width=256&height=256"));
        yield return url;

        Texture2D tex = new Texture2D(256, 256);
        url.LoadImageIntoTexture(tex);

        // On a failed download the default avatar stays, and the profile still opens.
        if (url.error == null)
            jogador.Foto = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        url.Dispose();

        Server_Script.server.Loading(false);
        AbrirPerfil();
    }

    public void AbrirPerfil()
    {
        // The win rate is truncated to a whole percent: 7 wins in 9 games gives 77, and zero games
        // gives 0.
        Perfil p = new Perfil(jogador.Nome, jogador.Nivel, jogador.Vida,
                       jogador.Estrelas, jogador.TrofeusPvp,
                       jogador.WinsPvp, jogador.JogosPvp > 0 ? (int)((float)jogador.WinsPvp / (float)jogador.JogosPvp * 100) : 0,
                       jogador.Foto,
                       jogador.deck);

        UI_Manager.ui_manager.AbrirPainelPerfil(jogador, p);
    }
}
