/*
 * Stand-in for the engine's parts that the scripts reach on their objects: Renderer, BoxCollider,
 * AudioSource, ParticleSystem and the camera. Nothing is drawn or heard: sounds and particles keep
 * whether they play and print a line when told to play or stop.
 */
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public int sortingOrder { get; set; }

		/// <summary>A box at the object's position, sized by its scale (a unit box at scale 1).</summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
	}

	public class BoxCollider : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("sound: " + name + " plays");
		}

		public void Stop()
		{
			isPlaying = false;
			Console.WriteLine("sound: " + name + " stops");
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("particles: " + name + " play");
		}

		public void Stop()
		{
			isPlaying = false;
			Console.WriteLine("particles: " + name + " stop");
		}
	}

	/// <summary>An orthographic camera: 100 pixels a unit, the screen's centre on the world origin.</summary>
	public class Camera : Behaviour
	{
		internal const float PixelsPerUnit = 100, ScreenWidth = 1280, ScreenHeight = 720;
		static readonly Camera mainCamera = new Camera();

		public static Camera main { get { return mainCamera; } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return new Vector3((position.x - ScreenWidth / 2) / PixelsPerUnit, (position.y - ScreenHeight / 2) / PixelsPerUnit, position.z);
		}

		internal static Vector3 WorldToScreen(Vector3 position)
		{
			return new Vector3(position.x * PixelsPerUnit + ScreenWidth / 2, position.y * PixelsPerUnit + ScreenHeight / 2, 0);
		}
	}
}
