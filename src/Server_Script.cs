/*
 * Queues server requests (Pedido objects) and sends them one at a time as HTTP POSTs to PHP
 * endpoints whose URLs are all built from one base URL. SetDados appends a request and calls
 * Enviar only when the queue was empty. Enviar takes the head, counts an attempt, starts the
 * SetDadosPhp coroutine and arms a 10-second timeout that calls Enviar again. SetDadosPhp sorts
 * the reply, calls the requester back through SendMessage, removes the finished request and sends
 * the next; replies that carry data are first parsed into a Dados table by ReceberDados. A shared
 * loading panel is shown and hidden around this work, and one static instance is kept across scene
 * loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Server_Script : MonoBehaviour
{   
    /// <summary>
    /// Base for every endpoint below. The static URL fields are built from it once, when the class
    /// is initialised, so assigning link later does not change them.
    /// </summary>
    public static string link = Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "https://203.0.113.10/php/";

    public static string RegisterNomeURL = Server_Script.link + "RegistarNome.php";

    public static string RegisterURL = Server_Script.link + "CheckSessionID.php?";

    public static string LoginURL = Server_Script.link + "CheckSessionID.php?";

    public static string GetContaURL = Server_Script.link + "GetConta.php";

    public static string GetTrialsTopURL = Server_Script.link + "GetTrialsTop.php";

    public static string GetClickerTopURL = Server_Script.link + "GetClickerTop.php";

    public static string GetJogadoresTopPvpURL = Server_Script.link + "GetJogadoresTopPvp.php";

    public static string GetJogadorPvpURL = Server_Script.link + "GetJogadorPvp.php";

    public static string GetJogadorRankedURL = Server_Script.link + "GetJogadorPvpRanked.php";

    public static string SetJogadorTrofeusURL = Server_Script.link + "SetJogadorTrofeus.php";

    public static string GetJogadorProfileURL = Server_Script.link + "GetJogadorProfile.php";

    public static string TestarFimTorneioURL = Server_Script.link + "TestarFimTorneio.php";

    public static string TestarResultadoSeasonURL = Server_Script.link + "GetRewardsPvp.php";

    public static string GetBattleLogs = Server_Script.link + "GetBattleLogs.php";

    public static string CollectRewardPvpURL = Server_Script.link + "CollectRewardsPvp.php";

    public static string SetContaURL = Server_Script.link + "SetConta.php";

    public static string GetDeck = Server_Script.link + "GetDeck.php";

    public static string SetDeck = Server_Script.link + "SetDeck.php";

    public static string SetFacebook = Server_Script.link + "SetFacebook.php";

    public static string CheckVersionURL = Server_Script.link + "CheckVersion.php";

    public static string AtualizarComprasURL = Server_Script.link + "AtualizarCompras.php";

    private string CheckIdURL = Server_Script.link + "CheckSessionID.php?";

    private WWW post;

    public MonoBehaviour script;

    public string function;

    private string error;

    public static Server_Script server;

    public string username = string.Empty;

    public bool receber;

    public int tentativas;

    public int session_id;

    public bool loading;

    public bool silent;

    public GameObject Panel_Loading;

    public PanelLoading panel_loading_script;

    public GameObject Panel_Loading_prefab;

    public bool primeira = true;

    public string loadingText = string.Empty;

    /// <summary>
    /// Requests are sent first in, first out. Enviar only ever sends index 0, and a request leaves
    /// the list only after its reply is handled or LimparPedidos clears the list.
    /// </summary>
    public List<Pedido> Pedidos;

    /// <summary>
    /// Request now being sent. Retry, Erro and the reply handlers all act on this one.
    /// </summary>
    public Pedido pedido_atual;

    /// <summary>
    /// Most recently queued request. SetDados and Enviar both refresh it.
    /// </summary>
    public Pedido ultimo_pedido;

    /// <summary>
    /// The first instance becomes the static server, and the game object of any later copy is
    /// destroyed. primeira is cleared when no loading panel was assigned in the inspector.
    /// </summary>
    private void Awake()
    {
        if (Server_Script.server == null)
        {
            Server_Script.server = this;
        }
        else
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }

        UnityEngine.Object.DontDestroyOnLoad(this.gameObject);

        if (this.Panel_Loading == null)
        {
            this.primeira = false;
        }

        this.Pedidos = new List<Pedido>();
    }

    private void OnLevelWasLoaded()
    {
        if (!this.primeira && this.Panel_Loading == null)
        {
        }
    }

    private void Update()
    {
    }

    /// <summary>
    /// Needs a scene object named CanvasPopUp; if Find returns null, the parent call throws. The
    /// panel is moved to last sibling so it draws above the other popups, and it starts hidden.
    /// </summary>
    public void CriarLoading()
    {
        this.Panel_Loading = UnityEngine.Object.Instantiate<GameObject>(this.Panel_Loading_prefab);
        this.Panel_Loading.transform.SetParent(GameObject.Find("CanvasPopUp").transform, false);
        this.Panel_Loading.transform.SetAsLastSibling();
        this.panel_loading_script = this.Panel_Loading.GetComponent<PanelLoading>();
        this.Panel_Loading.SetActive(false);
    }

    /// <summary>
    /// A new request only starts sending when the queue held nothing else. Otherwise it waits until
    /// SetDadosPhp finishes the earlier ones and calls Enviar for the next.
    /// </summary>
    public void SetDados(Pedido pedido)
    {
        this.Pedidos.Add(pedido);
        this.ultimo_pedido = this.Pedidos[this.Pedidos.Count - 1];

        if (this.error == string.Empty)
        {
            this.error = Lingua.lingua.GetString("cannotConnect", "Cannot Connect to Server.");
        }

        if (this.Pedidos.Count <= 1)
        {
            this.Enviar();
        }
    }

    /// <summary>
    /// Every call counts an attempt on the head request, whether it comes from SetDados, a bad
    /// reply or the 10-second Invoke timeout. The count is raised before the check, so from 0 the
    /// first two calls send and the third stops the coroutine and timeout and shows the error. The
    /// request stays at the head of the queue for Retry.
    /// </summary>
    private void Enviar()
    {
        this.pedido_atual = this.Pedidos[0];
        this.ultimo_pedido = this.Pedidos[this.Pedidos.Count - 1];
        this.pedido_atual.tentativas++;
        if (this.pedido_atual.tentativas < 3)
        {
            // StopCoroutine with a string only stops coroutines started with a string, which is
            // why SetDadosPhp is started by name. Stopping first drops any copy still waiting on
            // an earlier reply.
            base.StopCoroutine("SetDadosPhp");
            base.StartCoroutine("SetDadosPhp");
            base.CancelInvoke("Enviar");
            base.Invoke("Enviar", 10f);
            return;
        }

        base.StopCoroutine("SetDadosPhp");
        base.CancelInvoke("Enviar");
        this.Erro();
    }

    /// <summary>
    /// Drops every queued request, including the one in flight. It also stops all coroutines on
    /// this component and the timeout, so no callback for those requests arrives.
    /// </summary>
    public void LimparPedidos()
    {
        base.StopAllCoroutines();
        base.CancelInvoke("Enviar");
        this.Pedidos.Clear();
        this.Loading(false);
    }

    /// <summary>
    /// Called with "facebook", it restarts the Facebook login instead of resending. Any other value
    /// resets the current request's attempt count, so Enviar grants it two more sends.
    /// </summary>
    public void Retry(string tipo)
    {
        if (tipo == "facebook")
        {
            Facebook_Script.facebook.FazerLogOutLogin();
            this.Loading(true);
            return;
        }

        this.pedido_atual.tentativas = 0;
        this.Enviar();
    }

    public void Loading(bool loading)
    {
        if (this.Panel_Loading != null)
        {
            this.Panel_Loading.SetActive(loading);
            if (loading)
            {
                this.panel_loading_script.Loading();
            }
        }
    }

    /// <summary>
    /// Replies are sorted in this order. A transport error or known error text counts as a failed
    /// attempt and goes back to Enviar. "failed" calls back with true. For requests with receber
    /// false, "success" calls back with false and anything else is retried. For receber true, any
    /// non-empty text is parsed and empty text is retried. Each finished branch removes the request
    /// and sends the next one, if any.
    /// </summary>
    private IEnumerator SetDadosPhp()
    {
        this.loading = true;
        if (this.Panel_Loading != null && !this.silent)
        {
            this.Panel_Loading.SetActive(true);
            this.panel_loading_script.Loading();
        }

        // Body and headers come from the request's WWWForm unchanged; only Authorization is added.
        Dictionary<string, string> headers = pedido_atual.form.headers;
        byte[] rawData = pedido_atual.form.data;

        var credentials = Environment.GetEnvironmentVariable("GAME_SERVER_AUTH") ?? string.Empty;

        // Uses the HTTP Basic scheme: the header value is the Base64 of the ASCII bytes of the
        // environment variable.
        headers["Authorization"] = "Basic " + Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(credentials));

        WWW hs_post = new WWW(this.pedido_atual.url, rawData, headers);
        yield return hs_post;

        Debug.Log("Server: " + hs_post.text);

        // These checks match substrings of the body, so a reply containing any of them counts as a
        // failed attempt even when the HTTP request itself succeeded.
        if (hs_post.error != null || hs_post.text == "error" ||
            hs_post.text.Contains("<HTML><HEAD>") ||
            hs_post.text.Contains("Query failed:") ||
            hs_post.text.Contains("Access denied."))
        {
            this.Enviar();
            yield break;
        }

        // "failed" is a definite answer rather than a transport problem. It is not retried, the
        // timeout is cancelled and the requester is called back with true.
        if (hs_post.text.Trim() == "failed")
        {
            base.CancelInvoke("Enviar");
            if (this.pedido_atual.script != null && this.pedido_atual.function != string.Empty)
                this.pedido_atual.script.SendMessage(this.pedido_atual.function, true);
            this.loading = false;
            if (this.Panel_Loading != null)
            {
                this.Panel_Loading.SetActive(false);
            }

            this.Pedidos.Remove(this.pedido_atual);
            if (this.Pedidos.Count > 0)
            {
                this.Enviar();
            }
            yield break;
        }

        if (!this.pedido_atual.receber)
        {
            if (hs_post.text.Trim() == "success")
            {
                base.CancelInvoke("Enviar");
                this.loading = false;
                if (this.Panel_Loading != null)
                {
                    this.Panel_Loading.SetActive(false);
                }

                // script and function are optional, so a request without them is still sent and
                // removed, just with no callback.
                if (this.pedido_atual.script != null && this.pedido_atual.function != string.Empty)
                {
                    this.pedido_atual.script.SendMessage(this.pedido_atual.function, false);
                }
                this.Pedidos.Remove(this.pedido_atual);
                if (this.Pedidos.Count > 0)
                {
                    this.Enviar();
                }
                yield break;
            }
            this.Enviar();
            yield break;
        }
        else
        {
            // Only emptiness is checked here; ReceberDados splits the text without validating its
            // format.
            if (hs_post.text != string.Empty)
            {
                this.ReceberDados(hs_post.text);
                this.Pedidos.Remove(this.pedido_atual);
                if (this.Pedidos.Count > 0)
                {
                    this.Enviar();
                }
                yield break;
            }
            this.Enviar();
            yield break;
        }
    }

    public void TestarID()
    {
    }

    /// <summary>
    /// Posts the stored username and session id with a plain form, without the Authorization header
    /// that SetDadosPhp adds. Error text shows the error panel and leaves loading true. "wrongID"
    /// hides the panel after two seconds and stops every coroutine on this component, including a
    /// pending SetDadosPhp. "success" only hides the panel, and any other reply changes nothing.
    /// </summary>
    private IEnumerator CheckID()
    {
        WWWForm form = new WWWForm();
        form.AddField("username", Conta.conta.Nome);
        form.AddField("session_id", this.session_id);
        WWW hs_post = new WWW(this.CheckIdURL, form);
        this.loading = true;
        if (this.Panel_Loading != null)
        {
            this.Panel_Loading.SetActive(true);
        }
        yield return hs_post;
        Debug.Log("Server: " + hs_post.text);

        if (hs_post.text == string.Empty || hs_post.error != null || hs_post.text == "error" ||
            hs_post.text.Contains("<HTML><HEAD>") ||
            hs_post.text.Contains("Query failed:") ||
            hs_post.text.Contains("Access denied.") || hs_post.text.Contains("!DOCTYPE HTML"))
        {
            this.panel_loading_script.Error(string.Empty);
            yield break;
        }

        if (hs_post.text == "wrongID")
        {
            yield return new WaitForSeconds(2f);
            this.loading = false;
            if (this.Panel_Loading != null)
            {
                this.Panel_Loading.SetActive(false);
            }

            base.StopAllCoroutines();
            yield break;
        }

        if (hs_post.text == "success")
        {
            this.loading = false;
            if (this.Panel_Loading != null)
            {
                this.Panel_Loading.SetActive(false);
            }

            yield break;
        }
    }

    /// <summary>
    /// Shows the panel in its error state with an empty message. The failed request stays at the
    /// head of the queue.
    /// </summary>
    private void Erro()
    {
        if (this.Panel_Loading != null)
        {
            this.Panel_Loading.SetActive(true);
            this.panel_loading_script.Error(string.Empty);
        }
    }

    /// <summary>
    /// "-" ends a cell, "." ends a row and the appended "!" ends the text. For "a-b-.c-d-." the
    /// table is [a,b],[c,d] with 2 rows and 2 columns. A cell is stored only when its "-" is
    /// reached, so text between the last "-" and a "." is not kept, and a "!" inside the reply ends
    /// parsing there. The column count is that of the last finished row.
    /// </summary>
    private void ReceberDados(string result)
    {
        // The sentinel makes the loop reach the branch that hides the panel, cancels the timeout
        // and sends the callback.
        result += "!";
        int coluna = 0;
        int ultimo_separador = -1;
        int linha = 0;
        int num_colunas = 0;
        int num_linhas = 0;
        // Fixed size: a reply with more than 400 rows or cells in a row throws
        // IndexOutOfRangeException.
        string[,] matriz = new string[400, 400];
        for (int i = 0; i < result.Length; i++)
        {
            if (result.Substring(i, 1) == "-")
            {
                matriz[linha, coluna] = result.Substring(ultimo_separador + 1, i - ultimo_separador - 1);
                coluna++;
                ultimo_separador = i;
            }
            else
            {
                if (result.Substring(i, 1) == ".")
                {
                    linha++;
                    num_colunas = coluna;
                    coluna = 0;
                    ultimo_separador = i;
                }
                else
                {
                    if (result.Substring(i, 1) == "!")
                    {
                        num_linhas = linha;
                        this.loading = false;
                        if (this.Panel_Loading != null)
                        {
                            this.Panel_Loading.SetActive(false);
                        }

                        base.CancelInvoke("Enviar");
                        Dados dados = new Dados(matriz, num_linhas, num_colunas);
                        if (this.pedido_atual.script != null && this.pedido_atual.function != string.Empty)
                        {
                            this.pedido_atual.script.SendMessage(this.pedido_atual.function, dados);
                        }
                        break;
                    }
                }
            }
        }
    }
}
