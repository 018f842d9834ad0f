// Stand-in for the Unity engine: Object, GameObject, Component, Transform and MonoBehaviour (plain, no rendering).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class Object
	{
		[NonSerialized] internal bool destruido;
		[NonSerialized] string nome = "";

		public virtual string name { get { return nome; } set { nome = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destruido, bn = b is null || b.destruido;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !(o is null) && !o.destruido; }
		public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && destruido); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object o) { Destroy(o, 0f); }
		public static void Destroy(Object o, float t) { if (o) Player.AgendarDestruir(o, t); }
		public static void DestroyObject(Object o) { Destroy(o, 0f); }
		public static void DontDestroyOnLoad(Object o) { Player.NaoDestruir(o); }

		public static T Instantiate<T>(T original) where T : Object { return Instantiate(original, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			GameObject go = original as GameObject ?? ((Component)(Object)original).gameObject;
			var mapa = new Dictionary<Object, Object>();
			Player.Copiar(go, parent, mapa);
			return (T)mapa[original];
		}

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var r = new List<T>();
			foreach (GameObject g in Player.Todos())
			{
				if (!g.activeInHierarchy) continue;
				if (g is T tg) r.Add(tg);
				foreach (Component c in g.comps) if (c is T t && !c.destruido) r.Add(t);
			}
			return r.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> comps = new List<Component>();
		[NonSerialized] internal bool ativoSelf = true;
		[NonSerialized] internal bool asset;
		[NonSerialized] internal Cena cena;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			// New objects get a RectTransform, unlike Unity, which gives a plain Transform.
			var t = new RectTransform();
			t.go = this;
			comps.Add(t);
			asset = Player.criandoAsset;
			if (!asset)
			{
				cena = Player.CenaParaNovos();
				cena.raizes.Add(this);
			}
		}

		public Transform transform { get { return (Transform)comps[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return ativoSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				if (!ativoSelf || destruido) return false;
				Transform p = transform.parent;
				return p == null ? !asset : p.gameObject.activeInHierarchy;
			}
		}
		public SceneManagement.Scene scene { get { return new SceneManagement.Scene { c = transform.root.gameObject.cena }; } }

		public void SetActive(bool v)
		{
			if (ativoSelf == v) return;
			bool antes = activeInHierarchy;
			ativoSelf = v;
			if (activeInHierarchy != antes) Player.MudouAtivo(this, !antes);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			var c = (Component)Activator.CreateInstance(t, true);
			c.go = this;
			comps.Add(c);
			Player.Ligar(c);
			if (activeInHierarchy && !Player.carregando) Player.Acordar(c);
			return c;
		}

		public T GetComponent<T>() { foreach (Component c in comps) if (c is T t && !c.destruido) return t; return default(T); }
		public T[] GetComponents<T>() { return comps.Where(c => !c.destruido).OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var r = new List<T>();
			Juntar(this, includeInactive, r);
			return r.ToArray();
		}
		static void Juntar<T>(GameObject g, bool inativos, List<T> r)
		{
			if (!inativos && !g.activeInHierarchy && !g.asset) return;
			r.AddRange(g.GetComponents<T>());
			foreach (Transform f in g.transform.filhos.ToList()) Juntar(f.gameObject, inativos, r);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value) { Player.Mensagem(this, methodName, value, true); }

		public static GameObject Find(string name)
		{
			foreach (GameObject g in Player.Todos()) if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return go.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
		public void SendMessage(string methodName) { go.SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
	}

	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform pai;
		[NonSerialized] internal List<Transform> filhos = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return pai; } set { SetParent(value, true); } }
		public Transform root { get { Transform t = this; while (t.pai != null) t = t.pai; return t; } }
		/// <summary>
		/// Searches direct children by exact name only. Unity also accepts slash-separated paths.
		/// </summary>
		public Transform Find(string n) { return filhos.FirstOrDefault(f => f.name == n); }
		public IEnumerator GetEnumerator() { return filhos.ToList().GetEnumerator(); }

		public Vector3 position
		{
			// Adds parent positions only, ignoring the parent rotation and scale that Unity
			// applies.
			get { return pai == null ? localPosition : pai.position + localPosition; }
			set { localPosition = pai == null ? value : value - pai.position; }
		}
		/// <summary>
		/// Always equals localRotation, unlike Unity, which combines parent rotations.
		/// </summary>
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		public Vector3 eulerAngles { get { return localRotation.euler; } set { localRotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public void Rotate(float x, float y, float z) { eulerAngles = eulerAngles + new Vector3(x, y, z); }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == pai) return;
			bool antes = go.activeInHierarchy;
			Vector3 mundo = position;
			Cena c = root.go.cena;
			bool eraAsset = root.go.asset;
			if (pai != null) pai.filhos.Remove(this);
			else if (c != null) c.raizes.Remove(this.go);
			pai = p;
			if (p != null) p.filhos.Add(this);
			else
			{
				go.asset = eraAsset;
				go.cena = eraAsset ? null : (c ?? Player.CenaParaNovos());
				if (go.cena != null) go.cena.raizes.Add(go);
			}
			if (worldPositionStays) position = mundo;
			bool depois = go.activeInHierarchy;
			if (antes != depois && !Player.carregando) Player.MudouAtivo(go, depois);
		}

		List<GameObject> Irmaos()
		{
			return pai != null ? null : root.go.cena?.raizes;
		}
		public int GetSiblingIndex() { return pai != null ? pai.filhos.IndexOf(this) : (Irmaos()?.IndexOf(go) ?? 0); }
		public void SetSiblingIndex(int i)
		{
			if (pai != null) { pai.filhos.Remove(this); pai.filhos.Insert(Mathf.Clamp(i, 0, pai.filhos.Count), this); }
			else if (Irmaos() != null) { var l = Irmaos(); l.Remove(go); l.Insert(Mathf.Clamp(i, 0, l.Count), go); }
		}
		public void SetAsFirstSibling() { SetSiblingIndex(0); }
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);
		/// <summary>
		/// Equals localPosition, ignoring the anchors and pivot that Unity takes into account.
		/// </summary>
		public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
		public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }
		/// <summary>
		/// Assumes a centred pivot, whereas Unity offsets the rect by the actual pivot.
		/// </summary>
		public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
	}

	public class Behaviour : Component
	{
		[NonSerialized] bool ligado = true;
		public bool enabled
		{
			get { return ligado; }
			set
			{
				if (ligado == value) return;
				ligado = value;
				if (this is MonoBehaviour mb && go.activeInHierarchy && mb.acordado) Player.Chamar(mb, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled { get { return ligado && go.activeInHierarchy; } }
	}

	public class Coroutine
	{
		internal MonoBehaviour dono;
		internal string nome;
		internal Stack<IEnumerator> pilha = new Stack<IEnumerator>();
		internal object espera;
		internal int quadro;
		internal float inicio;
		internal bool fim;
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction { internal float s; public WaitForSeconds(float seconds) { s = seconds; } }
	public class WaitForEndOfFrame : YieldInstruction { }
	public class WaitForFixedUpdate : YieldInstruction { }

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool acordado, iniciado;
		[NonSerialized] internal List<Coroutine> rotinas = new List<Coroutine>();
		[NonSerialized] internal List<KeyValuePair<string, float>> chamadas = new List<KeyValuePair<string, float>>();

		public void Invoke(string methodName, float time) { chamadas.Add(new KeyValuePair<string, float>(methodName, Time.time + time)); }
		public void CancelInvoke() { chamadas.Clear(); }
		public void CancelInvoke(string methodName) { chamadas.RemoveAll(c => c.Key == methodName); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Player.Metodo(GetType(), methodName, value == null ? -1 : 1);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			object[] args = m.GetParameters().Length == 1 ? new object[] { value } : new object[0];
			return Player.IniciarRotina(this, methodName, (IEnumerator)m.Invoke(this, args));
		}
		public Coroutine StartCoroutine(IEnumerator routine) { return Player.IniciarRotina(this, null, routine); }
		public void StopCoroutine(string methodName) { foreach (Coroutine c in rotinas.Where(r => r.nome == methodName).ToList()) { c.fim = true; rotinas.Remove(c); } }
		public void StopCoroutine(Coroutine routine) { if (routine != null) { routine.fim = true; rotinas.Remove(routine); } }
		public void StopAllCoroutines() { foreach (Coroutine c in rotinas) c.fim = true; rotinas.Clear(); }

		public static void print(object message) { Debug.Log(message); }
	}
}
