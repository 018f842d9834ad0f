// Stand-in for the Unity player: the frame loop, scenes by name, Time, Input, Application and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	internal class Cena
	{
		public string nome;
		public List<GameObject> raizes = new List<GameObject>();
		public bool carregada = true;
	}

	// What the Unity player does around the game's scripts; the start and the tests drive it.
	public static class Player
	{
		internal static List<Cena> cenas = new List<Cena>();
		internal static Cena ativa, ddol = new Cena { nome = "DontDestroyOnLoad" }, criacao;
		internal static bool carregando, criandoAsset;
		static readonly Dictionary<string, Action> construtores = new Dictionary<string, Action>();
		static readonly List<MonoBehaviour> vivos = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, float>> destruir = new List<KeyValuePair<Object, float>>();
		static readonly List<KeyValuePair<string, AsyncOperation>> cargas = new List<KeyValuePair<string, AsyncOperation>>();
		internal static int quadro;
		public static readonly List<string> Erros = new List<string>();

		public static void RegisterScene(string nome, Action construtor) { construtores[nome] = construtor; }

		public static GameObject Prefab(string nome)
		{
			criandoAsset = true;
			try { return new GameObject(nome); } finally { criandoAsset = false; }
		}

		public static void Reset()
		{
			foreach (GameObject g in Todos().ToList()) Marcar(g);
			cenas.Clear(); ativa = null; criacao = null; ddol = new Cena { nome = "DontDestroyOnLoad" };
			vivos.Clear(); destruir.Clear(); cargas.Clear(); Erros.Clear();
			Time.Reset(); Input.Reset(); PlayerPrefs.Recarregar(); Resources.cache.Clear();
			carregando = false; quadro = 0;
		}

		public static void Start(string primeiraCena) { Carregar(primeiraCena, LoadSceneMode.Single); }

		// A frame lasts 1/16 s by default, a step that float time adds without drift.
		public static void Run(float segundos, float dt = 0.0625f)
		{
			for (float t = 0; t < segundos - 1e-4f; t += dt) Frame(dt);
		}

		public static void Frame(float dt = 0.0625f)
		{
			foreach (var c in cargas.ToList()) { cargas.Remove(c); Carregar(c.Key, c.Value.modo); c.Value.isDone = true; c.Value.progress = 1; }
			quadro++;
			Time.Avancar(dt);
			foreach (MonoBehaviour mb in vivos.ToList())
				if (!mb.destruido && !mb.iniciado && mb.acordado && mb.isActiveAndEnabled) { mb.iniciado = true; Chamar(mb, "Start"); }
			// FixedUpdate runs once per frame whatever the frame length, and fixedDeltaTime is
			// never used. Unity runs it zero or more times per frame, on steps of fixedDeltaTime.
			if (Time.timeScale > 0) foreach (MonoBehaviour mb in vivos.ToList()) if (Pronto(mb)) Chamar(mb, "FixedUpdate");
			if (Input.GetMouseButtonDown(0)) foreach (MonoBehaviour mb in vivos.ToList()) if (Pronto(mb)) Chamar(mb, "OnMouseDown");	// no colliders: every receiver is under the mouse
			foreach (MonoBehaviour mb in vivos.ToList()) if (Pronto(mb)) Chamar(mb, "Update");
			foreach (MonoBehaviour mb in vivos.ToList())
			{
				if (mb.destruido) continue;
				foreach (var c in mb.chamadas.Where(c => c.Value <= Time.time).ToList())
				{
					mb.chamadas.Remove(c);
					Chamar(mb, c.Key);
				}
			}
			Rotinas(false);
			foreach (MonoBehaviour mb in vivos.ToList()) if (Pronto(mb)) Chamar(mb, "LateUpdate");
			Rotinas(true);
			foreach (var d in destruir.Where(d => d.Value <= Time.time).ToList()) { destruir.Remove(d); Destruir(d.Key); }
			Input.FimQuadro();
		}

		public static void Pause(bool pausa) { foreach (MonoBehaviour mb in vivos.ToList()) if (!mb.destruido && mb.go.activeInHierarchy) Chamar(mb, "OnApplicationPause", pausa); }

		static bool Pronto(MonoBehaviour mb) { return !mb.destruido && mb.iniciado && mb.isActiveAndEnabled; }

		internal static IEnumerable<GameObject> Todos()
		{
			foreach (Cena c in cenas.Concat(new[] { ddol }).ToList())
				foreach (GameObject r in c.raizes.ToList())
					foreach (GameObject g in Arvore(r)) yield return g;
		}
		internal static IEnumerable<GameObject> Arvore(GameObject g)
		{
			yield return g;
			foreach (Transform f in g.transform.filhos.ToList())
				foreach (GameObject x in Arvore(f.gameObject)) yield return x;
		}

		internal static Cena CenaParaNovos()
		{
			if (criacao != null) return criacao;
			if (ativa == null) { ativa = new Cena { nome = "Untitled" }; cenas.Add(ativa); }
			return ativa;
		}

		// Scenes
		internal static void PedirCarga(string nome, LoadSceneMode modo, AsyncOperation op) { cargas.Add(new KeyValuePair<string, AsyncOperation>(nome, op)); op.modo = modo; }

		internal static void Carregar(string nome, LoadSceneMode modo)
		{
			Action construtor;
			if (!construtores.TryGetValue(nome, out construtor)) { Debug.LogError("Scene '" + nome + "' couldn't be loaded because it has not been added to the build settings"); return; }
			if (modo == LoadSceneMode.Single)
			{
				foreach (Cena c in cenas.ToList()) Descarregar(c);
				cenas.Clear();
			}
			var nova = new Cena { nome = nome };
			cenas.Add(nova);
			if (modo == LoadSceneMode.Single || ativa == null) ativa = nova;
			criacao = nova; carregando = true;
			try { construtor(); }
			catch (Exception e) { Erro(e); }
			finally { criacao = null; carregando = false; }
			foreach (GameObject r in nova.raizes.ToList())
				foreach (GameObject g in Arvore(r).ToList())
					if (g.activeInHierarchy) foreach (Component c in g.comps.ToList()) Acordar(c);
			// OnLevelWasLoaded gets the new scene's index among the loaded scenes, which after a
			// single load is always 0; Unity passes the scene's build index.
			if (modo == LoadSceneMode.Single)
				foreach (MonoBehaviour mb in vivos.ToList()) if (!mb.destruido && mb.go.activeInHierarchy) Chamar(mb, "OnLevelWasLoaded", cenas.IndexOf(nova));
		}

		internal static void Descarregar(Cena c)
		{
			foreach (GameObject r in c.raizes.ToList()) Destruir(r);
			c.carregada = false;
			cenas.Remove(c);
			if (ativa == c) ativa = cenas.FirstOrDefault();
		}

		// Lifecycle
		internal static void Ligar(Component c)
		{
			// Each null public or SerializeField field of type GameObject, or of a concrete engine
			// component type other than Camera, gets a new child object named after the field,
			// with that component added. In Unity such a field stays null until assigned.
			for (Type t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) continue;
					Type ft = f.FieldType;
					if (f.GetValue(c) != null) continue;
					bool go = ft == typeof(GameObject);
					bool comp = typeof(Component).IsAssignableFrom(ft) && ft.Assembly == typeof(Object).Assembly && !ft.IsAbstract && ft != typeof(Camera) && ft != typeof(Component);
					if (!go && !comp) continue;
					criandoAsset = c.go.transform.root.go.asset;
					var filho = new GameObject(f.Name);
					criandoAsset = false;
					filho.transform.SetParent(c.transform, false);
					object v = go ? filho : typeof(Transform).IsAssignableFrom(ft) ? filho.transform : (object)filho.AddComponent(ft);
					f.SetValue(c, v);
				}
		}

		internal static void Acordar(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb == null || mb.destruido) return;
			if (!mb.acordado)
			{
				mb.acordado = true;
				vivos.Add(mb);
				Chamar(mb, "Awake");
				if (mb.destruido || !mb.go.activeInHierarchy) return;
			}
			if (mb.enabled) Chamar(mb, "OnEnable");
		}

		internal static void MudouAtivo(GameObject g, bool ativo)
		{
			if (carregando) return;
			foreach (Component c in g.comps.ToList())
			{
				if (ativo) Acordar(c);
				else if (c is MonoBehaviour mb && mb.acordado)
				{
					if (mb.enabled) Chamar(mb, "OnDisable");
					mb.StopAllCoroutines();
				}
			}
			foreach (Transform f in g.transform.filhos.ToList())
				if (f.go.ativoSelf) MudouAtivo(f.go, ativo);
		}

		internal static void AgendarDestruir(Object o, float t) { destruir.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }

		internal static void Destruir(Object o)
		{
			if (!o) return;
			if (o is GameObject g)
			{
				if (g.activeInHierarchy) MudouAtivo(g, false);
				foreach (GameObject x in Arvore(g).ToList())
					foreach (Component c in x.comps.ToList()) if (c is MonoBehaviour mb && mb.acordado) Chamar(mb, "OnDestroy");
				Transform p = g.transform.pai;
				if (p != null) p.filhos.Remove(g.transform);
				else g.cena?.raizes.Remove(g);
				foreach (GameObject x in Arvore(g).ToList()) Marcar(x);
			}
			else if (o is Component c && !(o is Transform))
			{
				if (c is MonoBehaviour mb && mb.acordado)
				{
					if (mb.isActiveAndEnabled) Chamar(mb, "OnDisable");
					Chamar(mb, "OnDestroy");
				}
				c.go.comps.Remove(c);
				c.destruido = true;
				if (c is MonoBehaviour m) { m.StopAllCoroutines(); m.CancelInvoke(); vivos.Remove(m); }
			}
			else o.destruido = true;
		}

		static void Marcar(GameObject g)
		{
			g.destruido = true;
			foreach (Component c in g.comps)
			{
				c.destruido = true;
				if (c is MonoBehaviour mb) { mb.StopAllCoroutines(); mb.CancelInvoke(); vivos.Remove(mb); }
			}
		}

		internal static void NaoDestruir(Object o)
		{
			GameObject g = (o as GameObject) ?? (o as Component)?.go;
			if (g == null) return;
			g = g.transform.root.go;
			if (g.cena == ddol) return;
			g.cena?.raizes.Remove(g);
			g.cena = ddol;
			ddol.raizes.Add(g);
		}

		// Instantiate: copies the objects, their components and fields, pointing references inside the copy at the copy
		internal static GameObject Copiar(GameObject original, Transform pai, Dictionary<Object, Object> mapa)
		{
			var copias = new List<KeyValuePair<Component, Component>>();
			GameObject raiz = Duplicar(original, mapa, copias);
			raiz.name = original.name + "(Clone)";
			bool c = carregando;
			carregando = true;
			if (pai != null) raiz.transform.SetParent(pai, false);
			carregando = c;
			foreach (var par in copias) CopiarCampos(par.Key, par.Value, mapa);
			if (raiz.activeInHierarchy && !carregando)
				foreach (GameObject g in Arvore(raiz).ToList())
					if (g.activeInHierarchy) foreach (Component x in g.comps.ToList()) Acordar(x);
			return raiz;
		}

		static GameObject Duplicar(GameObject o, Dictionary<Object, Object> mapa, List<KeyValuePair<Component, Component>> copias)
		{
			var g = new GameObject(o.name);
			g.ativoSelf = o.ativoSelf;
			mapa[o] = g;
			foreach (Component c in o.comps)
			{
				Component n = c is Transform ? g.transform : (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = g;
				if (!(c is Transform)) g.comps.Add(n);
				mapa[c] = n;
				copias.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform f in o.transform.filhos)
			{
				GameObject filho = Duplicar(f.go, mapa, copias);
				filho.cena.raizes.Remove(filho);
				filho.cena = null;
				filho.transform.pai = g.transform;
				g.transform.filhos.Add(filho.transform);
			}
			return g;
		}

		static void CopiarCampos(Component de, Component para, Dictionary<Object, Object> mapa)
		{
			for (Type t = de.GetType(); t != null && t != typeof(Component); t = t.BaseType)
			{
				bool motor = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly) continue;
					if (!motor && !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
					f.SetValue(para, Remapear(f.GetValue(de), mapa));
				}
			}
		}

		/// <summary>
		/// Engine objects are redirected into the copy, and arrays of them and any List&lt;T&gt;
		/// are rebuilt with their elements redirected. Any other reference, such as an int[] or a
		/// plain class instance, stays shared with the original, while Unity's Instantiate gives
		/// the copy its own serialized values.
		/// </summary>
		static object Remapear(object v, Dictionary<Object, Object> mapa)
		{
			if (v is Object o) { Object n; return mapa.TryGetValue(o, out n) ? n : o; }
			if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				var n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(Remapear(n.GetValue(i), mapa), i);
				return n;
			}
			if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in l) n.Add(Remapear(x, mapa));
				return n;
			}
			return v;
		}

		// Messages
		static readonly Dictionary<string, MethodInfo> metodos = new Dictionary<string, MethodInfo>();
		internal static MethodInfo Metodo(Type tipo, string nome, int nParams)
		{
			string chave = tipo.FullName + ":" + nome + ":" + nParams;
			MethodInfo m;
			if (metodos.TryGetValue(chave, out m)) return m;
			for (Type t = tipo; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == nome && (nParams < 0 ? x.GetParameters().Length <= 1 : x.GetParameters().Length <= nParams))
					.OrderByDescending(x => x.GetParameters().Length == Math.Max(nParams, 0)).FirstOrDefault();
			metodos[chave] = m;
			return m;
		}

		internal static bool Chamar(MonoBehaviour mb, string nome, object arg = null)
		{
			MethodInfo m = Metodo(mb.GetType(), nome, 1);
			if (m == null) return false;
			var ps = m.GetParameters();
			object[] args = ps.Length == 0 ? new object[0] : new[] { arg };
			if (ps.Length == 1 && arg != null && !ps[0].ParameterType.IsInstanceOfType(arg))
			{
				Debug.LogError(mb.GetType().Name + "." + nome + " can't take a " + arg.GetType().Name);
				return true;
			}
			if (ps.Length == 1 && arg == null && ps[0].ParameterType.IsValueType) args[0] = Activator.CreateInstance(ps[0].ParameterType);
			try
			{
				object r = m.Invoke(mb, args);
				// Only Start is run as a coroutine here; an IEnumerator returned by another
				// message, such as OnMouseDown, is dropped unstarted. Unity also runs OnMouseDown
				// and some other messages as coroutines.
				if (r is IEnumerator e && (nome == "Start")) IniciarRotina(mb, nome, e);
			}
			catch (TargetInvocationException e) { Erro(e.InnerException); }
			return true;
		}

		internal static void Mensagem(GameObject g, string nome, object valor, bool exigir)
		{
			bool achou = false;
			foreach (Component c in g.comps.ToList()) if (c is MonoBehaviour mb && !mb.destruido) achou |= Chamar(mb, nome, valor);
			if (!achou && exigir) Debug.LogError("SendMessage " + nome + " has no receiver!");
		}

		internal static void Erro(Exception e)
		{
			Erros.Add(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
			Debug.LogError(e);
		}

		// Coroutines
		internal static Coroutine IniciarRotina(MonoBehaviour mb, string nome, IEnumerator e)
		{
			var c = new Coroutine { dono = mb, nome = nome };
			if (!mb.go.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!"); c.fim = true; return c; }
			c.pilha.Push(e);
			mb.rotinas.Add(c);
			Passo(c);
			return c;
		}

		static void Passo(Coroutine c)
		{
			while (!c.fim && c.pilha.Count > 0)
			{
				IEnumerator it = c.pilha.Peek();
				bool mais;
				try { mais = it.MoveNext(); }
				catch (Exception e) { Erro(e); mais = false; c.pilha.Clear(); }
				if (!mais) { if (c.pilha.Count > 0) c.pilha.Pop(); if (c.pilha.Count == 0) break; continue; }
				object y = it.Current;
				if (y is IEnumerator sub) { c.pilha.Push(sub); continue; }
				c.espera = y; c.quadro = quadro; c.inicio = Time.time;
				return;
			}
			c.fim = true;
			c.dono.rotinas.Remove(c);
		}

		static void Rotinas(bool fimDoQuadro)
		{
			foreach (MonoBehaviour mb in vivos.ToList())
				foreach (Coroutine c in mb.rotinas.ToList())
				{
					if (c.fim || mb.destruido) continue;
					object y = c.espera;
					bool pronto;
					if (y is WaitForEndOfFrame) pronto = fimDoQuadro;
					else if (fimDoQuadro) pronto = false;
					else if (y is WaitForSeconds w) pronto = Time.time >= c.inicio + w.s;
					else if (y is WWW www) pronto = www.isDone && quadro > c.quadro;
					else if (y is AsyncOperation op) pronto = op.isDone;
					else if (y is Coroutine sub) pronto = sub.fim;
					else pronto = quadro > c.quadro;
					if (pronto) Passo(c);
				}
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime, unscaledDeltaTime, time, unscaledTime;
		public static float fixedDeltaTime = 0.02f;
		internal static void Avancar(float dt) { unscaledDeltaTime = dt; deltaTime = dt * timeScale; time += deltaTime; unscaledTime += dt; }
		internal static void Reset() { timeScale = 1f; deltaTime = unscaledDeltaTime = time = unscaledTime = 0f; }
	}

	// Mouse state that the start sets for a frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		static bool agora, antes;
		public static void SetMouse(Vector3 posicao, bool premido) { mousePosition = posicao; agora = premido; }
		/// <summary>
		/// Only the left button (0) exists here; buttons 1 and 2 always read as not pressed, unlike
		/// Unity.
		/// </summary>
		public static bool GetMouseButton(int b) { return b == 0 && agora; }
		public static bool GetMouseButtonDown(int b) { return b == 0 && agora && !antes; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && !agora && antes; }
		internal static void FimQuadro() { antes = agora; }
		internal static void Reset() { agora = antes = false; mousePosition = Vector3.zero; }
	}

	public static class Debug
	{
		/// <summary>
		/// Logging stays silent unless the ENGINE_LOG setting is 1; Unity always writes its log.
		/// </summary>
		static readonly bool mostrar = Environment.GetEnvironmentVariable("ENGINE_LOG") == "1";
		public static void Log(object message) { if (mostrar) Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { if (mostrar) Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { if (mostrar) Console.Error.WriteLine("Error: " + message); }
	}

	/// <summary>
	/// Only eight languages are listed, numbered from 0 in this order, so their numbers differ from
	/// Unity's enum.
	/// </summary>
	public enum SystemLanguage { English, Portuguese, Spanish, French, Italian, Russian, German, Unknown }

	public static class Application
	{
		/// <summary>
		/// The version comes from the GAME_VERSION setting, else 1.0; Unity reads it from the
		/// project's player settings.
		/// </summary>
		public static string version = Environment.GetEnvironmentVariable("GAME_VERSION") ?? "1.0";
		public static int targetFrameRate;
		public static SystemLanguage systemLanguage
		{
			get { SystemLanguage l; return Enum.TryParse(Environment.GetEnvironmentVariable("SYSTEM_LANGUAGE"), true, out l) ? l : SystemLanguage.English; }
		}
		public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
		public static string loadedLevelName { get { return SceneManager.GetActiveScene().name; } }
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		internal Cena c;
		public string name { get { return c?.nome; } }
		public bool isLoaded { get { return c != null && c.carregada; } }
	}

	public static class SceneManager
	{
		public static int sceneCount { get { return Player.cenas.Count; } }
		public static Scene GetSceneAt(int index) { return new Scene { c = Player.cenas[index] }; }
		public static Scene GetActiveScene() { return new Scene { c = Player.ativa }; }
		public static Scene GetSceneByName(string name) { return new Scene { c = Player.cenas.FirstOrDefault(x => x.nome == name) }; }
		public static bool SetActiveScene(Scene scene) { if (!scene.isLoaded) return false; Player.ativa = scene.c; return true; }
		public static void LoadScene(string name) { LoadScene(name, LoadSceneMode.Single); }
		public static void LoadScene(string name, LoadSceneMode mode) { Player.PedirCarga(name, mode, new AsyncOperation()); }
		public static AsyncOperation LoadSceneAsync(string name) { return LoadSceneAsync(name, LoadSceneMode.Single); }
		/// <summary>
		/// The load happens in one step at the start of the next Frame, so isDone and progress jump
		/// from false and 0 to true and 1. Unity reports progress as the load proceeds.
		/// </summary>
		public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode) { var op = new AsyncOperation(); Player.PedirCarga(name, mode, op); return op; }
		public static bool UnloadScene(string name)
		{
			Cena c = Player.cenas.FirstOrDefault(x => x.nome == name);
			if (c == null) return false;
			Player.Descarregar(c);
			return true;
		}
	}
}

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone;
		public float progress;
		internal SceneManagement.LoadSceneMode modo;
	}
}
