// Stand-in for the Unity engine's assets and storage: Sprite, Texture2D, TextAsset, Resources, PlayerPrefs, WWW and WWWForm.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, name = texture.name }; }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	// Missing art is a blank placeholder named after its path; text assets are read from the Resources folder shipped beside the game.
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		public static string pasta = Path.Combine(AppContext.BaseDirectory, "Resources");

		/// <summary>
		/// Unity returns null for a missing asset. Here a missing Sprite is a blank one named after
		/// its path, and a TextAsset is read only from a .txt file.
		/// </summary>
		public static T Load<T>(string path) where T : Object
		{
			string chave = typeof(T).Name + ":" + path;
			Object o;
			if (cache.TryGetValue(chave, out o) && o) return (T)o;
			if (typeof(T) == typeof(TextAsset))
			{
				string f = Path.Combine(pasta, path + ".txt");
				if (!File.Exists(f)) return null;
				o = new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(f) };
			}
			else if (typeof(T) == typeof(GameObject)) o = Player.Prefab(path);
			else if (typeof(T) == typeof(Sprite)) o = new Sprite { name = path };
			else return null;
			cache[chave] = o;
			return (T)o;
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1 }; }
	}

	// Kept in a file whose path the setting PLAYERPREFS_FILE gives.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> valores;

		static string Ficheiro { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(AppContext.BaseDirectory, "playerprefs.txt"); } }

		static Dictionary<string, string> V
		{
			get
			{
				if (valores == null)
				{
					valores = new Dictionary<string, string>();
					if (File.Exists(Ficheiro))
						foreach (string l in File.ReadAllLines(Ficheiro))
						{
							int i = l.IndexOf('=');
							if (i > 0) valores[Uri.UnescapeDataString(l.Substring(0, i))] = Uri.UnescapeDataString(l.Substring(i + 1));
						}
				}
				return valores;
			}
		}

		internal static void Recarregar() { valores = null; }
		public static bool HasKey(string key) { return V.ContainsKey(key); }
		public static void DeleteKey(string key) { V.Remove(key); Save(); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return V.TryGetValue(key, out v) ? v : defaultValue; }
		/// <summary>
		/// Each SetString and DeleteKey rewrites the whole file at once; Unity keeps changes in
		/// memory until Save or quitting.
		/// </summary>
		public static void SetString(string key, string value) { V[key] = value; Save(); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		/// <summary>
		/// Any stored string that parses as a number serves GetInt, unlike Unity, which returns the
		/// default for a key saved with SetString.
		/// </summary>
		public static int GetInt(string key, int defaultValue) { int i; return int.TryParse(GetString(key, null), out i) ? i : defaultValue; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		public static void Save()
		{
			string d = Path.GetDirectoryName(Path.GetFullPath(Ficheiro));
			Directory.CreateDirectory(d);
			File.WriteAllLines(Ficheiro, V.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
		}
	}

	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> campos = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { campos.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		public Dictionary<string, string> headers { get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; } }
		public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", campos.Select(c => Uri.EscapeDataString(c.Key) + "=" + Uri.EscapeDataString(c.Value)))); } }
	}

	// A real HTTP request, answered before the next frame; only hosts on this machine can be reached, as a player without network would see.
	public class WWW : IDisposable
	{
		static readonly HttpClient cliente = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public string url, error;
		public byte[] bytes = new byte[0];
		public bool isDone = true;
		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
		/// <summary>
		/// The request runs to the end inside the constructor, so isDone is already true, whereas a
		/// Unity WWW finishes later. Hosts other than this machine fail here with an error.
		/// </summary>
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || !(uri.IsLoopback)) { error = "Cannot resolve destination host"; return; }
			var pedido = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, uri);
			if (postData != null)
			{
				pedido.Content = new ByteArrayContent(postData);
				pedido.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
			}
			if (headers != null)
				foreach (var h in headers)
					if (h.Key != "Content-Type") pedido.Headers.TryAddWithoutValidation(h.Key, h.Value);
			try
			{
				HttpResponseMessage r = cliente.Send(pedido);
				bytes = r.Content.ReadAsByteArrayAsync().Result;
				if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
			}
			catch (Exception e) { error = e.GetBaseException().Message; }
		}

		public void LoadImageIntoTexture(Texture2D tex)
		{
			if (bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G')
			{
				tex.width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
				tex.height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
			}
			else { tex.width = 8; tex.height = 8; }
		}

		public void Dispose() { }
	}
}
