/*
 * One server request: its URL and form, the script and method name that take the answer, and an
 * error message; tentativas starts at 0.
 */
using UnityEngine;

public class Pedido {

	public string url;
	public WWWForm form;
	public MonoBehaviour script;
	public string function;
	public string erro;
	public bool receber;
	public int tentativas;

	public Pedido (string url, WWWForm form, MonoBehaviour script, string function, string erro, bool receber) {
		this.url = url;
		this.form = form;
		this.script = script;
		this.function = function;
		this.erro = erro;
		this.receber = receber;
	}
}
