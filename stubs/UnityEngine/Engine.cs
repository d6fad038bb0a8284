// Stand-in for Unity's UnityEngine (not Unity): time, input, GUI, saved prefs, scenes, devices, physics and the web.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// A fixed 20 ms a frame, scaled by timeScale; Unity measures the real time between frames.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
	}

	// A click counts as a key, as a touch does on the phone.
	public static class Input
	{
		public static bool anyKey { get { return Host.key != null || Host.click != null; } }
		public static bool anyKeyDown { get { return anyKey; } }
		public static bool GetKeyDown(KeyCode key) { return Host.key == key.ToString(); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1000 by 600; Unity reports the device's resolution.
		/// </summary>
		public static int width = 1000, height = 600;
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	// Immediate-mode GUI: what a frame draws is kept for the host; the first button under the click takes it.
	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image)
		{
			Host.screen.Add(new Drawn { kind = "texture", text = image == null ? "(none)" : image.name, rect = position });
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Host.screen.Add(new Drawn { kind = "label", text = text, style = style.name, rect = position });
		}

		public static bool Button(Rect position, string text) { return Button(position, text, null); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Host.screen.Add(new Drawn { kind = "button", text = text, style = style == null ? null : style.name, rect = position });
			float[] c = Host.click;
			if (c == null || !position.Contains(c[0], c[1])) return false;
			Host.click = null;
			return true;
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> store = new SortedDictionary<string, object>();

		public static int GetInt(string key) { object v; return store.TryGetValue(key, out v) && v is int ? (int)v : 0; }

		public static void SetInt(string key, int value) { store[key] = value; }

		public static string GetString(string key) { object v; store.TryGetValue(key, out v); return v as string ?? ""; }

		public static void SetString(string key, string value) { store[key] = value; }

		public static bool HasKey(string key) { return store.ContainsKey(key); }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Host.level; } }
		public static string loadedLevelName { get { return Host.scenes[Host.level].Key; } }
		public static void LoadLevel(int index) { Host.pendingLoad = index; }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Log(message == null ? "Null" : message.ToString()); }
	}

	public enum AndroidActivityIndicatorStyle { Large = 0 }

	public static class Handheld
	{
		static AndroidActivityIndicatorStyle style;

		public static void Vibrate() { Host.Log("Phone vibrates"); }

		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle s) { style = s; }

		public static void StartActivityIndicator() { Host.Log("Activity indicator shown: " + style); }
	}

	public class Texture : Object { }
	public class RenderTexture : Texture { }
	public class AudioClip : Object { }
	public class AnimationClip : Object { }
	public class Shader : Object { }

	public class Material : Object
	{
		public readonly Shader shader;
		internal readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public Material(Shader shader) { this.shader = shader; }

		public void SetFloat(string name, float value) { values[name] = value; }

		public void SetTexture(string name, Texture value) { values[name] = value == null ? "(none)" : value.name; }
	}

	public static class Graphics
	{
		// Records the material's values beside the frame's GUI draws.
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat)
		{
			Host.screen.Add(new Drawn { kind = "effect", style = mat.shader == null ? null : mat.shader.name,
				text = string.Join(" ", mat.values.Select(v => v.Key + "=" + v.Value)) });
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public void Play() { Host.Log("Music plays: " + (clip == null ? "(none)" : clip.name) + (loop ? " (loop)" : "")); }

		/// <summary>
		/// volumeScale is ignored; Unity scales the clip's loudness by it.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) { Host.Log("Sound plays: " + (clip == null ? "(none)" : clip.name)); }
	}

	public class Animation : Behaviour
	{
		// Host side: the clip now playing.
		public string playing { get; private set; }

		public void CrossFade(string animation, float fadeLength) { playing = animation; }

		public void Stop() { playing = null; }
	}

	public enum RigidbodyConstraints { None = 0, FreezeRotationX = 16, FreezeRotationZ = 64, FreezeAll = 126 }

	// Mass 1, no gravity or ground: each physics step moves the body by its velocity on the axes not frozen.
	public class Rigidbody : Component
	{
		public bool useGravity;
		public RigidbodyConstraints constraints;
		public float drag, angularDrag;
		public Vector3 velocity;

		/// <summary>
		/// The whole force joins the velocity, as an impulse on mass 1 would; Unity's default force
		/// mode adds force times the step time, divided by mass.
		/// </summary>
		public void AddForce(Vector3 force) { velocity = velocity + force; }
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit { }

	public enum KeyCode { Escape = 27 }

	public enum HideFlags { None = 0, HideInHierarchy = 1 }

	public class ExecuteInEditMode : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	// A real HTTP request (the standard http_proxy setting applies), finished before the constructor returns.
	public class WWW
	{
		public string error, text = "";

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			try
			{
				using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
				{
					HttpResponseMessage reply = form == null ? client.GetAsync(url).Result
						: client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
					text = reply.Content.ReadAsStringAsync().Result;
					if (!reply.IsSuccessStatusCode) error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}
}
