// Stand-in for the Unity engine, which can't run here: math, transforms and the components the game's
// scripts use. Nothing is rendered, simulated or heard: there is no renderer, physics or sound device.
using System;
using System.IO;
using BigGustave;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 back => new Vector3(0, 0, -1);
		public float magnitude => MathF.Sqrt(Dot(this, this));

		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

		public void Normalize()
		{
			float m = magnitude;
			this = m > 1e-5f ? new Vector3(x / m, y / m, z / m) : new Vector3();
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString() { return $"({x:F1}, {y:F1}, {z:F1})"; }
	}

	public static class Mathf
	{
		public static float Acos(float f) { return MathF.Acos(f); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 forward = new Vector3(0, 0, 1);

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			position = point + Turn(position - point, axis, angle);
			forward = Turn(forward, axis, angle);
		}

		// Turns v about the unit axis k (Rodrigues' formula).
		static Vector3 Turn(Vector3 v, Vector3 k, float degrees)
		{
			float a = degrees * MathF.PI / 180, c = MathF.Cos(a), s = MathF.Sin(a), d = Vector3.Dot(k, v) * (1 - c);
			return new Vector3(v.x * c + (k.y * v.z - k.z * v.y) * s + k.x * d,
				v.y * c + (k.z * v.x - k.x * v.z) * s + k.y * d,
				v.z * c + (k.x * v.y - k.y * v.x) * s + k.z * d);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class Animation : Component
	{
		string playing;
		/// <summary>
		/// Any name counts as playing from this call on and never finishes; in Unity, Play returns
		/// false for a clip the component lacks, and IsPlaying turns false when the clip ends.
		/// </summary>
		public void Play(string animation) { playing = animation; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("PlayOneShot " + clip?.name); }
	}

	public class AudioClip : Object { }
	public class Material : Object { }
	public class Texture : Object { }
	public class Collider : Component { }

	public class Renderer : Component
	{
		public Material material;
	}

	public class CanvasGroup : Component
	{
		float a = 1;
		public float alpha { get => a; set => a = Math.Clamp(value, 0, 1); }
		public bool interactable = true;
	}

	public static class Screen
	{
		/// <summary>
		/// Plain settable fields here, 800 by 480 unless set; in Unity they are read-only and
		/// report the display's size.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public enum TextureFormat { RGB24 = 3 }

	public class Texture2D : Texture
	{
		readonly int width, height;
		readonly byte[] rgb;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			rgb = new byte[width * height * 3];
		}

		// Copies the screen's pixels in source to (destX, destY); the screen is blank (black) here.
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < source.height && destY + y < height; y++)
				for (int x = 0; x < source.width && destX + x < width; x++)
					Array.Clear(rgb, ((destY + y) * width + destX + x) * 3, 3);
		}

		public void Apply() { }

		public byte[] EncodeToPNG()
		{
			PngBuilder png = PngBuilder.Create(width, height, false);
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					int i = (y * width + x) * 3;
					png.SetPixel(rgb[i], rgb[i + 1], rgb[i + 2], x, height - 1 - y);
				}
			using (MemoryStream stream = new MemoryStream())
			{
				png.Save(stream);
				return stream.ToArray();
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class RawImage : Component
	{
		public Texture texture;
	}
}
