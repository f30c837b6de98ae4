// Stand-in for the Unity engine: the parts that show or sound. Nothing is drawn or played: each call
// or change adds a line to the event log.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationState
	{
		/// <summary>
		/// Nothing in this stub advances normalizedTime, unlike Unity, where it runs from 0 to 1 as
		/// a clip plays.
		/// </summary>
		public float normalizedTime;
		public float speed = 1f;
		internal float length;
		internal string endMessage;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		public AnimationState this[string name] => states.TryGetValue (name, out AnimationState s) ? s : states[name] = new AnimationState ();

		/// <summary>Gives a clip its length and the message that its end sends, as a clip asset's event would.</summary>
		public void AddClip (string name, float length, string endMessage)
		{
			this[name].length = length;
			this[name].endMessage = endMessage;
		}

		public void Play (string animation)
		{
			Engine.Log (gameObject, "animation " + animation);
			Engine.StartCoroutine (gameObject, End (this[animation]));
		}

		/// <summary>
		/// Here it only logs, whereas Unity plays the clip once the current one ends.
		/// </summary>
		public void PlayQueued (string animation) => Engine.Log (gameObject, "animation " + animation + " queued");

		public void CrossFade (string animation) => Engine.Log (gameObject, "crossfade " + animation);

		IEnumerator End (AnimationState clip)
		{
			if (clip.endMessage == null)
				yield break;
			yield return new WaitForSeconds (clip.length);
			Engine.Log (gameObject, "event " + clip.endMessage);
			gameObject.SendMessage (clip.endMessage);
		}
	}

	public class Animator : Behaviour
	{
		float rate = 1f;

		public float speed
		{
			get => rate;
			set
			{
				if (value != rate)
					Engine.Log (gameObject, "animator speed " + value);
				rate = value;
			}
		}

		public void Play (string stateName) => Engine.Log (gameObject, "animator " + stateName);
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip) => Engine.Log (gameObject, "sound " + clip.name);

		public void Play () => Engine.Log (gameObject, "sound");
	}

	public class ParticleSystem : Component
	{
		public void Play () => Engine.Log (gameObject, "particles");
	}

	public class Renderer : Behaviour { }

	public class SpriteRenderer : Renderer
	{
		Color tint = Color.white;

		public Color color
		{
			get => tint;
			set
			{
				Engine.Log (gameObject, "color " + value);
				tint = value;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
		string layer = "Default";

		public string sortingLayerName
		{
			get => layer;
			set
			{
				Engine.Log (gameObject, "sorting layer " + value);
				layer = value;
			}
		}
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider { }

	public class Camera : Behaviour
	{
		public float aspect = Engine.aspect;

		/// <summary>The camera of the object named "Main Camera".</summary>
		public static Camera main => GameObject.Find ("Main Camera")?.GetComponent<Camera> ();

		/// <summary>
		/// Always returns an empty ray, while Unity builds one from the camera through the screen
		/// point.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 position) => new Ray ();
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		string shown;

		public string text
		{
			get => shown;
			set
			{
				if (value != shown)
					Engine.Log (gameObject, "text " + value);
				shown = value;
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform { }
}
