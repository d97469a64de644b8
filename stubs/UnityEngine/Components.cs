// Stand-in for the Unity engine (UnityEngine): the built-in components and services the scripts
// call. Nothing is drawn or played: what a player would see or hear happen is printed, a line each.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>Every collider is a sphere of a set radius around its transform.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider of an active object along the ray; colliders the ray starts in are passed over.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 ray = direction.normalized;
			bool found = false;
			foreach (GameObject g in Engine.ActiveObjects())
			{
				Collider collider = g.GetComponent<Collider>();
				if (collider == null || !collider.enabled) continue;
				Vector3 toCentre = g.transform.position - origin;
				float along = Vector3.Dot(toCentre, ray);
				float offRay = toCentre.sqrMagnitude - along * along;
				float radius2 = collider.radius * collider.radius;
				if (offRay > radius2) continue;
				float entry = along - (float)Math.Sqrt(radius2 - offRay);
				if (entry < 0 || entry > maxDistance || (found && entry >= hitInfo.distance)) continue;
				hitInfo.collider = collider;
				hitInfo.distance = entry;
				found = true;
			}
			return found;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	/// <summary>The legacy particle renderer that draws the lightning bolt.</summary>
	public class ParticleRenderer : Renderer
	{
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Material(string name) { this.name = name; }

		public void SetTexture(string property, Texture texture) { textures[property] = texture; }
		public Texture GetTexture(string property) { return textures.TryGetValue(property, out Texture texture) ? texture : null; }
		public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
		public Vector2 GetTextureOffset(string property) { return offsets.TryGetValue(property, out Vector2 offset) ? offset : new Vector2(0, 0); }
	}

	public class ParticleSystem : Component
	{
		public float emissionRate;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public bool GetBool(string parameter) { return bools.TryGetValue(parameter, out bool value) && value; }

		public void SetBool(string parameter, bool value)
		{
			bools[parameter] = value;
			Console.WriteLine("animator " + name + ": " + parameter + " = " + value);
		}
	}

	public class Animation : Behaviour
	{
		public bool Play(string animation)
		{
			Console.WriteLine("animation: " + animation);
			return true;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>Fills the public fields of a serializable class from JSON.</summary>
	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height) { }
	}
}
