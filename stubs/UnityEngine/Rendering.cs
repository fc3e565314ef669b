// Stand-in for the engine's rendering types: nothing is drawn, they keep the state the code sets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		/// <summary>
		/// In this stub, material and sharedMaterial are one shared object. Unity's material getter
		/// instead makes a copy of the shared material for each renderer.
		/// </summary>
		public Material material { get; set; } = new Material((Shader)null);
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public Material[] materials { get; set; } = new Material[0];
		public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		/// <summary>
		/// Visible here only means enabled and active in the hierarchy, unlike Unity, which counts
		/// a renderer visible only while some camera sees it.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
		public bool castShadows { get; set; }
		public bool receiveShadows { get; set; }
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
	}

	public class Mesh : Object { }

	public class LineRenderer : Renderer
	{
		internal Vector3[] positions = new Vector3[0];
		internal Color startColor = Color.white;
		internal Color endColor = Color.white;
		internal float startWidth = 1f;
		internal float endWidth = 1f;
		public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader in this stub, unlike Unity, which returns null for a shader
		/// it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		private Dictionary<string, Color> colors = new Dictionary<string, Color>();
		private Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			shader = source.shader; mainTexture = source.mainTexture; mainTextureScale = source.mainTextureScale; renderQueue = source.renderQueue;
			colors = new Dictionary<string, Color>(source.colors); offsets = new Dictionary<string, Vector2>(source.offsets);
		}
		internal override void CopyOwnState() { colors = new Dictionary<string, Color>(colors); offsets = new Dictionary<string, Vector2>(offsets); }
		public Shader shader { get; set; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get; set; } = Vector2.one;
		public int renderQueue { get; set; }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : Color.white; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { Vector2 v; return offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero; }
	}

	public class Font : Object
	{
		public Font() { }
		public Font(string name) { this.name = name; }
		public Material material { get; set; }
	}

	public class GUIStyle
	{
		public int fontSize { get; set; }
	}

	public class GUIText : Behaviour { public string text { get; set; } }
}
