// Stand-in for the Unity engine's sound, camera and asset types: AudioClip, AudioSource and
// AudioListener play silence for a clip's length; Camera projects orthographically; Font,
// FontStyle, Texture and Texture2D are placeholders.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		internal float Length;

		/// <summary>A silent clip lengthSamples / frequency seconds long.</summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, Length = (float)lengthSamples / frequency };
		}
	}

	/// <summary>Plays its clip for the clip's length in real time, or until Stop when it loops.</summary>
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;

		bool mPlaying;
		float mStartTime;

		public bool isPlaying
		{
			get { return mPlaying && clip != null && (loop || Time.realtimeSinceStartup - mStartTime < clip.Length); }
		}

		public void Play()
		{
			mPlaying = true;
			mStartTime = Time.realtimeSinceStartup;
		}

		public void Stop()
		{
			mPlaying = false;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 1f;

		/// <summary>Orthographic projection to pixels, from the camera's place in the world.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 relative = position - WorldPosition(transform);
			float halfHeight = orthographicSize;
			float halfWidth = halfHeight * Screen.width / Screen.height;
			return new Vector3((relative.x / halfWidth + 1f) * 0.5f * Screen.width, (relative.y / halfHeight + 1f) * 0.5f * Screen.height, relative.z);
		}

		static Vector3 WorldPosition(Transform t)
		{
			if (t.parent == null)
				return t.localPosition;
			Vector3 scale = t.parent.localScale;
			Vector3 local = t.localPosition;
			return WorldPosition(t.parent) + new Vector3(local.x * scale.x, local.y * scale.y, local.z * scale.z);
		}
	}

	public enum FontStyle
	{
		Normal,
		Bold,
	}

	public sealed class Font : Object
	{
	}

	public class Texture : Object
	{
	}

	public sealed class Texture2D : Texture
	{
	}
}
