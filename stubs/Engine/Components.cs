// Stand-in for the Unity engine's built-in components and UI: Animator, AudioSource, Camera, Canvas, Text, Image, Button, Slider, Toggle, InputField, Shadow, EventTrigger.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

	public struct AnimatorStateInfo
	{
		public float normalizedTime;
	}

	// Times the state played; there are no clips, so a state lasts one second.
	public class Animator : Behaviour
	{
		public float speed = 1f;
		public AnimatorUpdateMode updateMode;
		float inicio, desvio;

		float Agora { get { return updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledTime : Time.time; } }
		public void Play(string stateName) { Play(stateName, -1, 0f); }
		public void Play(string stateName, int layer, float normalizedTime) { inicio = Agora; desvio = float.IsInfinity(normalizedTime) ? 0 : normalizedTime; }
		public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }
		public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName); }
		public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { Play(stateName, layer, normalizedTime); }
		public void SetTime(double time) { inicio = Agora - (float)time; desvio = 0; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { normalizedTime = desvio + (Agora - inicio) * speed }; }
	}

	// Records play and stop; makes no sound.
	public class AudioSource : Behaviour
	{
		public float volume = 1f, pitch = 1f;
		bool tocando;
		public bool isPlaying { get { return tocando && isActiveAndEnabled; } private set { tocando = value; } }
		public void Play() { if (!isActiveAndEnabled) return; isPlaying = true; }
		/// <summary>
		/// The delay is ignored and playback starts at once, unlike Unity, which waits delay
		/// seconds.
		/// </summary>
		public void PlayDelayed(float delay) { Play(); }
		public void Pause() { isPlaying = false; }
		public void UnPause() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Takes the first active camera without Unity's MainCamera tag check.
		/// </summary>
		public static Camera main { get { return FindObjectOfType<Camera>(); } }
		/// <summary>
		/// Returns the point unchanged, unlike Unity, which projects it through the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public class Canvas : Behaviour
	{
		public int sortingOrder;
		public Camera worldCamera;
	}

	public class Renderer : Component { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() { return isActiveAndEnabled; }
	}

	public class EventTrigger : MonoBehaviour { }

	public class PointerEventData
	{
		public Vector2 position;
	}

	public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	public class Graphic : UIBehaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
		public void SetVerticesDirty() { }
	}

	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		public string text = "";
		public int fontSize = 14;
		public float preferredWidth
		{
			get
			{
				int max = 0;
				foreach (string l in (text ?? "").Split('\n')) max = Mathf.Max(max, l.Length);
				return max * fontSize * 0.5f;
			}
		}
		public float preferredHeight { get { return (text ?? "").Split('\n').Length * fontSize * 1.2f; } }
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
		/// <summary>
		/// Adds an Image when missing and ignores assignment. Unity returns and sets targetGraphic
		/// instead.
		/// </summary>
		public Image image { get { return GetComponent<Image>() ?? gameObject.AddComponent<Image>(); } set { } }
	}

	public class Button : Selectable { }

	// Setting isOn to a new value fires onValueChanged, as in Unity
	public class Toggle : Selectable
	{
		public class ToggleEvent
		{
			System.Action<bool> ouvintes;
			public void AddListener(System.Action<bool> f) { ouvintes += f; }
			public void Invoke(bool v) { if (ouvintes != null) ouvintes(v); }
		}
		public ToggleEvent onValueChanged = new ToggleEvent();
		bool valor;
		public bool isOn { get { return valor; } set { if (valor == value) return; valor = value; onValueChanged.Invoke(value); } }
	}

	public class Slider : Selectable
	{
		public float maxValue = 1f, value;
	}

	public class InputField : Selectable
	{
		public string text = "";
	}

	public class BaseMeshEffect : UIBehaviour
	{
		protected Graphic graphic { get { return GetComponent<Graphic>(); } }
		public virtual void ModifyMesh(VertexHelper vh) { }
	}

	public class Shadow : BaseMeshEffect
	{
		public Color effectColor = new Color(0, 0, 0, 0.5f);
		public Vector2 effectDistance = new Vector2(1, -1);
		public bool useGraphicAlpha = true;
	}

	public class VertexHelper
	{
		readonly List<UIVertex> vertices = new List<UIVertex>();
		public void GetUIVertexStream(List<UIVertex> stream) { stream.Clear(); stream.AddRange(vertices); }
		public void Clear() { vertices.Clear(); }
		public void AddUIVertexTriangleStream(List<UIVertex> verts) { vertices.AddRange(verts); }
	}
}
