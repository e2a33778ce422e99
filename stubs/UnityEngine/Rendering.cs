// Stand-in for UnityEngine 4.x rendering: renderers, materials, textures, cameras (with real
// projection maths), lights, particles and text meshes keep their state; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		public static int globalMaximumLOD = int.MaxValue;
		public int maximumLOD = int.MaxValue;
		/// <summary>
		/// Gives a new shader with whatever name is asked for; Unity's Shader.Find returns null
		/// when no shader has that name.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
		public static void SetGlobalMaximumLOD(int lod) { globalMaximumLOD = lod; }
	}

	public class Texture : Object
	{
		public int width, height;
		public FilterMode filterMode;
		public TextureWrapMode wrapMode;
	}
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
		public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height, 0); }
		public static RenderTexture GetTemporary(int width, int height, int depth) { return new RenderTexture(width, height, depth); }
		public static void ReleaseTemporary(RenderTexture t) { }
		public static RenderTexture active;
	}
	public class Sprite : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public Shader shader;
		public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			shader = source.shader;
			properties = new Dictionary<string, object>(source.properties);
			mainTextureOffset = source.mainTextureOffset;
			mainTextureScale = source.mainTextureScale;
		}
		public Material() { }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetColor(string name, Color c) { properties[name] = c; }
		public Color GetColor(string name) { object v; return properties.TryGetValue(name, out v) && v is Color ? (Color)v : Color.white; }
		public void SetFloat(string name, float f) { properties[name] = f; }
		public float GetFloat(string name) { object v; return properties.TryGetValue(name, out v) && v is float ? (float)v : 0; }
		public void SetTexture(string name, Texture t) { properties[name] = t; }
		public Texture GetTexture(string name) { object v; return properties.TryGetValue(name, out v) ? v as Texture : null; }
		/// <summary>
		/// Says yes to every name; Unity returns false when the material's shader lacks the
		/// property.
		/// </summary>
		public bool HasProperty(string name) { return true; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public bool castShadows, receiveShadows;
		Material own;
		public Material sharedMaterial = new Material();
		public Material material
		{
			get { if (own == null) own = new Material(sharedMaterial); return own; }
			set { own = value; }
		}
		public Material[] materials
		{
			// Only one material is held, so this array always has one entry and a setter keeps
			// only the first; Unity keeps every material in the array.
			get { return new[] { material }; }
			set { if (value.Length > 0) material = value[0]; }
		}
		public Material[] sharedMaterials { get { return new[] { sharedMaterial }; } set { if (value.Length > 0) sharedMaterial = value[0]; } }
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public int sortingOrder;
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; public Bounds localBounds; }
	public class TrailRenderer : Renderer { public float time = 1, startWidth = 1, endWidth = 1; }
	public class LineRenderer : Renderer
	{
		public readonly List<Vector3> points = new List<Vector3>();
		public bool useWorldSpace = true;
		public void SetVertexCount(int count)
		{
			while (points.Count < count) points.Add(Vector3.zero);
			if (points.Count > count) points.RemoveRange(count, points.Count - count);
		}
		public void SetPosition(int index, Vector3 p) { if (index >= points.Count) SetVertexCount(index + 1); points[index] = p; }
		public void SetWidth(float start, float end) { }
		public void SetColors(Color start, Color end) { }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];
		public Bounds bounds;
		public void RecalculateNormals() { }
		public void RecalculateBounds() { }
		public void Clear() { }
	}
	public class MeshFilter : Component { public Mesh mesh = new Mesh(), sharedMesh; }

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	public enum TransparencySortMode { Default, Perspective, Orthographic }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, depth, orthographicSize = 5;
		public bool orthographic;
		public int cullingMask = -1;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Color backgroundColor = Color.black;
		public TransparencySortMode transparencySortMode;
		public RenderTexture targetTexture;
		public Rect rect = new Rect(0, 0, 1, 1);
		/// <summary>
		/// Always the whole screen's width over height, ignoring rect and targetTexture, and it
		/// cannot be set; in Unity the aspect follows the camera's own viewport and can be
		/// assigned.
		/// </summary>
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled)
						return c;
				}
				return null;
			}
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float halfH = orthographic ? orthographicSize : local.z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			if (Math.Abs(halfH) < 1e-6f)
				halfH = 1e-6f;
			return new Vector3(0.5f + local.x / (halfH * aspect) / 2, 0.5f + local.y / halfH / 2, local.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float halfH = orthographic ? orthographicSize : v.z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			Vector3 local = new Vector3((v.x - 0.5f) * 2 * halfH * aspect, (v.y - 0.5f) * 2 * halfH, v.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z)); }
		public Vector3 ScreenToViewportPoint(Vector3 s) { return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
		public Ray ViewportPointToRay(Vector3 v)
		{
			if (orthographic)
				return new Ray(ViewportToWorldPoint(new Vector3(v.x, v.y, 0)), transform.forward);
			return new Ray(transform.position, ViewportToWorldPoint(new Vector3(v.x, v.y, 1)) - transform.position);
		}
		public Ray ScreenPointToRay(Vector3 s) { return ViewportPointToRay(ScreenToViewportPoint(s)); }
		public void Render() { }
	}

	public enum LightType { Spot, Directional, Point }
	public class Light : Behaviour
	{
		public LightType type = LightType.Point;
		public Color color = Color.white;
		public float intensity = 1, range = 10, spotAngle = 30;
	}
	public class LensFlare : Behaviour { public float brightness = 1; public Color color = Color.white; }

	public class ParticleSystem : Component
	{
		bool playing;
		public bool playOnAwake = true, loop = true, enableEmission = true;
		public Color startColor = Color.white;
		public float startRotation, startSize = 1, startSpeed = 1, startLifetime = 5, duration = 5, emissionRate = 10, playbackSpeed = 1;
		/// <summary>
		/// One while playing with emission on, otherwise zero; Unity counts the live particles.
		/// </summary>
		public int particleCount { get { return playing && enableEmission ? 1 : 0; } }
		public bool isPlaying { get { return playing; } }
		public bool isStopped { get { return !playing; } }
		public void Play() { playing = true; }
		public void Play(bool withChildren) { Play(); if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) p.playing = true; }
		public void Stop() { playing = false; }
		public void Stop(bool withChildren) { Stop(); if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) p.playing = false; }
		/// <summary>
		/// Same as Stop here, so isStopped becomes true; in Unity a paused system is not stopped
		/// and keeps its particles.
		/// </summary>
		public void Pause() { playing = false; }
		public void Clear() { }
		public void Emit(int count) { }
		public bool IsAlive() { return playing; }
	}
	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minSize, maxSize, minEmission, maxEmission, minEnergy, maxEnergy;
		public int particleCount { get { return emit ? 1 : 0; } }
		public void Emit() { }
		public void Emit(int count) { }
		public void ClearParticles() { }
	}

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public float characterSize = 1;
		public int fontSize;
	}
	public class GUIElement : Behaviour { }
	public class GUIText : GUIElement
	{
		public string text = "";
		public Material material = new Material();
		public Color color = Color.white;
		public int fontSize;
		public Vector2 pixelOffset;
	}
	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = Color.white;
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
	}
}
