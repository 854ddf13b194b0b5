// Stand-in for the Unity engine's components (not Unity itself): cameras, renderers, animation and
// physics. Drawing does nothing; art is a blank placeholder object.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public RenderTexture targetTexture;
		public int cullingMask = -1;

		public float aspect => (float)Screen.width / Screen.height;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main => Host.Hierarchy ().Where (o => o.activeInHierarchy && o.tag == "MainCamera").Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled);

		public void Render () {
		}

		/// <summary>An orthographic camera: the screen's centre is the camera's position.</summary>
		public Vector3 ScreenToWorldPoint (Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3 (c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect, c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
		}
	}

	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

	public class Canvas : Behaviour {
		public RenderMode renderMode;

		public static void ForceUpdateCanvases () {
		}
	}

	public class RenderTexture : Object {
		public static RenderTexture active;

		public RenderTexture (int width, int height, int depth) {
		}
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Object {
		public int width { get; }
		public int height { get; }

		public Texture2D (int width, int height, TextureFormat format, bool mipChain) {
			this.width = width;
			this.height = height;
		}

		public void ReadPixels (Rect source, int destX, int destY) {
		}

		public void Apply () {
		}
	}

	public class Sprite : Object {
		public Bounds bounds { get; private set; }

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) {
			return new Sprite { bounds = new Bounds (Vector3.zero, new Vector3 (rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0)) };
		}
	}

	public class Material : Object {
		public Color color = Color.white;
	}

	public class Font : Object {
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material ();

		public Bounds bounds => new Bounds (transform.position, transform.localScale);
	}

	public class MeshRenderer : Renderer {
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class AnimationEvent {
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object {
		public float length;
		internal readonly List<AnimationEvent> events = new List<AnimationEvent> ();

		public void AddEvent (AnimationEvent evt) => events.Add (evt);
	}

	public class Animation : Behaviour {
		public AnimationClip clip;

		/// <summary>Plays the clip: each event calls its function on this object's scripts at its time.</summary>
		public bool Play () {
			if (!isActiveAndEnabled) return false;
			foreach (AnimationEvent evt in clip.events) {
				Host.Schedule (this, evt.time, () => gameObject.SendMessage (evt.functionName), true);
			}
			return true;
		}
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) => bools [name] = value;
	}

	public struct Keyframe {
		public float time, value;

		public Keyframe (float time, float value) {
			this.time = time;
			this.value = value;
		}
	}

	public class AnimationCurve {
		readonly Keyframe[] keys;

		public AnimationCurve (params Keyframe[] keys) {
			this.keys = keys;
		}

		/// <summary>Linear between keys; held at the first and last key outside them.</summary>
		public float Evaluate (float time) {
			if (time <= keys [0].time) return keys [0].value;
			for (int i = 1; i < keys.Length; i++) {
				if (time <= keys [i].time) return Mathf.Lerp (keys [i - 1].value, keys [i].value, (time - keys [i - 1].time) / (keys [i].time - keys [i - 1].time));
			}
			return keys [keys.Length - 1].value;
		}
	}

	public static class Physics {
		public static Vector3 gravity;
	}

	/// <summary>
	/// Stand-in physics: a push is resolved at the next frame, where the velocity is zero again, and
	/// a torque leaves the body flat on one face, turned by whole quarter turns that follow from the
	/// direction of the last push.
	/// </summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		Vector3 last_force;

		public void AddForce (Vector3 force) {
			velocity += force;
			last_force = force;
		}

		public void AddTorque (Vector3 torque) {
			int angle = ((int)Math.Round (Math.Atan2 (last_force.y, last_force.x) * 180 / Math.PI) % 360 + 360) % 360;
			transform.rotation = Quaternion.Euler (90 * (angle % 4), 90 * (angle / 4 % 4), 0);
		}
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
	}

	public class SphereCollider : Collider {
	}

	public struct LayerMask {
		static readonly string[] builtin = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

		/// <summary>-1 for a name that is not a layer.</summary>
		public static int NameToLayer (string layerName) => Array.IndexOf (builtin, layerName);
	}

	public class AudioSource : Behaviour {
	}
}
