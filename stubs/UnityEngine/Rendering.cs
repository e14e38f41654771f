// Stand-in for the Unity engine's rendering, sound and UI parts (not the engine): nothing is drawn
// or heard; each part keeps what the scripts set so a host can read it back.
using System.Collections.Generic;

namespace UnityEngine {

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class Material {
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetFloat (string name, float value) { floats[name] = value; }
		public float GetFloat (string name) {
			float v;
			floats.TryGetValue(name, out v);
			return v;
		}
		public void SetTextureOffset (string name, Vector2 value) { offsets[name] = value; }

		public Vector2 GetTextureOffset (string name) {
			Vector2 v;
			offsets.TryGetValue(name, out v);
			return v;
		}
	}

	public class Renderer : Component {
		public Material material = new Material();

		// The same material here: one renderer, one material.
		public Material sharedMaterial {
			get { return material; }
			set { material = value; }
		}
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		public float pitch = 1;
		public bool mute;
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}

	public class Animation : Component {
		// The last clip played.
		public string played;

		public void Play (string animation) {
			played = animation;
		}
	}

	// An orthographic camera whose view is 10 units across, centred on its position.
	public class Camera : Behaviour {
		public Vector3 WorldToViewportPoint (Vector3 position) {
			Vector3 d = position - transform.position;
			return new Vector3(d.x / 10 + 0.5f, d.y / 10 + 0.5f, d.z);
		}

		public Vector3 ViewportToWorldPoint (Vector3 position) {
			return transform.position + new Vector3((position.x - 0.5f) * 10, (position.y - 0.5f) * 10, position.z);
		}
	}

	public class Canvas : Behaviour {
		public Camera worldCamera;
		public float planeDistance = 100;
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = Color.white;
	}
}
