// Stand-in for the Unity engine: the built-in components. Nothing is drawn and no sound is heard;
// each component keeps what it was told (the clip playing, the text shown, the renderer on or off).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum PlayMode { StopSameLayer, StopAll }

	public enum QueueMode { CompleteOthers, PlayNow }

	public sealed class AnimationState
	{
		public float speed = 1;
	}

	// Clips are blank art of no length, so a queued clip starts at once.
	public sealed class Animation : Behaviour
	{
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public string playing { get; private set; }

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		/// <summary>
		/// Always reports success. Unity's Play returns false when the object has no clip of that
		/// name.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }
		public bool Play(string animation, PlayMode mode) { return Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation); }
		public void PlayQueued(string animation, QueueMode queue) { Play(animation); }
		public void Stop() { playing = null; }
	}

	public class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool loop;
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public AudioClip playingClip { get; private set; }

		/// <summary>
		/// Only records the clip. isPlaying never goes back to false here, while in Unity it turns
		/// false when a clip that does not loop ends.
		/// </summary>
		public void Play()
		{
			isPlaying = clip != null;
			playingClip = clip;
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Font : Object { }

	public sealed class Material
	{
		public Color color = Color.white;
		public Texture mainTexture;

		internal Material Copy() { return (Material)MemberwiseClone(); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public sealed class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;

		// A force acts over one physics step.
		public void AddForce(Vector3 force) { velocity = velocity + force * Time.fixedDeltaTime; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal virtual void WorldBox(out Vector3 min, out Vector3 max)
		{
			min = max = transform.position;
		}
	}

	// The world box comes from the transform's position and scale; rotation is ignored.
	public sealed class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override void WorldBox(out Vector3 min, out Vector3 max)
		{
			Vector3 scale = transform.lossyScale;
			Vector3 c = transform.position + Vector3.Scale(scale, center);
			Vector3 s = Vector3.Scale(scale, size);
			Vector3 e = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
			min = c - e;
			max = c + e;
		}
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.InPlay())
				{
					Camera cam = go.camera;
					if (cam != null && cam.enabled && go.tag == "MainCamera") return cam;
				}
				return null;
			}
		}

		private float TanHalf { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }
		private float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			float x = (position.x / Screen.width * 2 - 1) * TanHalf * Aspect;
			float y = (position.y / Screen.height * 2 - 1) * TanHalf;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((p.x / p.z / (TanHalf * Aspect) + 1) / 2 * Screen.width, (p.y / p.z / TanHalf + 1) / 2 * Screen.height, p.z);
		}
	}

	public class GUIElement : Behaviour { }

	public sealed class GUIText : GUIElement
	{
		public string text = "";
		public Font font;
		public Vector2 pixelOffset;
	}

	// The screen rectangle is the transform's position as a fraction of the screen, plus pixelInset.
	public sealed class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public sealed class ParticleEmitter : Component
	{
		public bool emit;
	}

	public static class RenderSettings
	{
		public static Color ambientLight = Color.white;
	}

	// Nothing is drawn.
	public static class Gizmos
	{
		public static Color color;
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}
