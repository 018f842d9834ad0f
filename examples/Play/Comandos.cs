// The start's typed commands: what a player does with the mouse, read one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// A typed line becomes either reflection calls on live components or simulated mouse input, and
/// then the player's time is advanced, so the game reacts before the reply comes back.
/// </summary>
public static class Comandos
{
	/// <summary>
	/// This help text is printed at start and returned for any unknown verb.
	/// </summary>
	public const string Ajuda = "click <object|Type>[#n] <Method> [arg] | type <object>[#n] <text> | toggle <object>[#n] | drag <object|Type>[#n] <x> <y> | tap [x y] | wait <seconds> | pause | resume | show | quit";

	public static string Executar (string linha) {
		// Splitting on spaces with empty entries removed makes runs of spaces count as one.
		string[] p = linha.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0)
			return "";
		// The error count is taken before the command runs, so only game errors logged during this
		// command are appended, each cut to its first line.
		int erros = Player.Erros.Count;
		string r;
		try {
			r = Fazer(p[0], p.Skip(1).ToArray(), linha.Trim());
		} catch (Exception e) {
			// Invoke wraps an error thrown by the called method, so the inner exception's message
			// is the one shown.
			r = "error: " + (e.InnerException ?? e).Message;
		}
		foreach (string e in Player.Erros.Skip(erros))
			r += "\ngame error: " + e.Split('\n')[0];
		return r;
	}

	static string Fazer (string verbo, string[] a, string linha) {
		switch (verbo) {
		case "click": {
			// click needs both a target and a method name; a missing one throws and comes back as
			// "error: …".
			Component c = Alvo(a[0], a[1]);
			// The overload is chosen by whether an argument was typed: one parameter with an
			// argument, none without.
			MethodInfo m = Metodos(c, a[1]).First(x => x.GetParameters().Length == (a.Length > 2 ? 1 : 0));
			// The argument is everything after the method name, joined with single spaces.
			string arg = a.Length > 2 ? string.Join(" ", a.Skip(2)) : null;
			m.Invoke(c, arg == null ? new object[0] : new[] { Converter(arg, m.GetParameters()[0].ParameterType) });
			Player.Run(0.1f);
			return "ok";
		}
		case "type": {
			InputField campo = Objetos(a[0]).Select(g => g.GetComponent<InputField>()).First(x => x != null);
			// The text is cut from the raw line after the first occurrence of the target name, so
			// its inner spacing is kept: "type Nome  a  b" sets "a  b".
			campo.text = a.Length > 1 ? linha.Substring(linha.IndexOf(a[0]) + a[0].Length).Trim() : "";
			Player.Run(0.1f);
			return "ok";
		}
		case "toggle": {
			// All the words are joined back, so a target name with spaces works; the toggle is
			// flipped.
			Toggle t = Objetos(string.Join(" ", a)).Select(g => g.GetComponent<Toggle>()).First(x => x != null);
			t.isOn = !t.isOn;
			Player.Run(0.1f);
			return "ok";
		}
		case "drag": {
			// drag presses at the object's position and calls its Drag method, passing true if
			// Drag takes a parameter. It then runs one frame, moves to the destination held for
			// 0.1 s, releases, and runs 0.5 s.
			Component c = Alvo(a[0], "Drag");
			MethodInfo m = Metodos(c, "Drag").First();
			Vector3 destino = new Vector3(F(a[1]), F(a[2]), 0);
			Input.SetMouse(c.transform.position, true);
			m.Invoke(c, m.GetParameters().Length == 1 ? new object[] { true } : new object[0]);
			Player.Frame();
			Input.SetMouse(destino, true);
			Player.Run(0.1f);
			Input.SetMouse(destino, false);
			Player.Run(0.5f);
			return "ok";
		}
		case "tap":
			// Without coordinates the tap is at the origin, and the release happens where the
			// press was.
			Input.SetMouse(a.Length > 1 ? new Vector3(F(a[0]), F(a[1]), 0) : Vector3.zero, true);
			Player.Frame();
			Input.SetMouse(Input.mousePosition, false);
			Player.Run(0.1f);
			return "ok";
		case "wait":
			Player.Run(F(a[0]));
			return "ok";
		case "pause":
			Player.Pause(true);
			Player.Frame();
			return "ok";
		case "resume":
			Player.Pause(false);
			Player.Run(0.1f);
			return "ok";
		case "show":
			return Ecra();
		}
		return "unknown command; " + Ajuda;
	}

	// The loaded scenes and the text of every active Text, by object name.
	public static string Ecra () {
		var s = new StringBuilder("scenes:");
		for (int i = 0; i < SceneManager.sceneCount; i++)
			s.Append(" " + SceneManager.GetSceneAt(i).name);
		// FindObjectsOfType returns only active objects, and disabled or empty Texts are skipped
		// as well. Newlines are shown as " | ".
		foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
			if (!string.IsNullOrEmpty(t.text) && t.enabled)
				s.Append("\n" + (t.transform.parent != null ? t.transform.parent.name + "/" : "") + t.name + ": " + t.text.Replace("\n", " | "));
		return s.ToString();
	}

	public static string Texto (string nome) {
		// This returns the first Text with that name, or null if there is none.
		Text t = UnityEngine.Object.FindObjectsOfType<Text>().FirstOrDefault(x => x.name == nome);
		return t == null ? null : t.text;
	}

	public static List<GameObject> Objetos (string alvo) {
		string nome = alvo.Split('#')[0];
		// An object matches by its own name or by the type name of any of its components, and each
		// object appears once. "#n" then picks the nth match from zero; an index that is too large
		// throws.
		var r = UnityEngine.Object.FindObjectsOfType<Component>().Where(c => c.name == nome || c.GetType().Name == nome).Select(c => c.gameObject).Distinct().ToList();
		if (alvo.Contains("#"))
			r = new List<GameObject> { r[int.Parse(alvo.Split('#')[1])] };
		return r;
	}

	static Component Alvo (string alvo, string metodo) {
		string nome = alvo.Split('#')[0];
		List<GameObject> gos = Objetos(alvo);
		foreach (GameObject g in gos)
			foreach (Component c in g.GetComponents<Component>())
				if ((g.name == nome || c.GetType().Name == nome) && Metodos(c, metodo).Any())
					return c;
		throw new Exception("no active '" + alvo + "' with a method " + metodo);
	}

	static IEnumerable<MethodInfo> Metodos (Component c, string nome) {
		// Only public instance methods with at most one parameter count.
		return c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Where(m => m.Name == nome && m.GetParameters().Length <= 1);
	}

	/// <summary>
	/// Enums are parsed without regard to case. Other values go through ChangeType with the
	/// invariant culture, so "1.5" parses the same under any locale.
	/// </summary>
	static object Converter (string v, Type t) {
		if (t.IsEnum)
			return Enum.Parse(t, v, true);
		return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
	}

	static float F (string v) { return float.Parse(v, CultureInfo.InvariantCulture); }
}
