// Stand-in for UnityEngine rendering (Camera, Renderer, Mesh, Material, Texture, Sprite, Light, LensFlare): plain state, nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float aspect = 16f / 9f;
	}

	public class Renderer : Component
	{
		Material[] materials = new Material[0];

		/// <summary>A copy of the array; assign it back to change the renderer.</summary>
		public Material[] sharedMaterials
		{
			get { return (Material[])materials.Clone(); }
			set { materials = value != null ? (Material[])value.Clone() : new Material[0]; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;

		/// <summary>Reading makes (once per filter) a copy of the shared mesh that belongs to this filter.</summary>
		public Mesh mesh
		{
			get
			{
				if (sharedMesh == null || sharedMesh.owner != this)
					sharedMesh = sharedMesh != null ? new Mesh(sharedMesh, this) : new Mesh { owner = this };
				return sharedMesh;
			}
			set { sharedMesh = value; }
		}
	}

	public class Mesh : Object
	{
		Vector3[] verts = new Vector3[0];
		internal MeshFilter owner;

		public Mesh() { }
		internal Mesh(Mesh source, MeshFilter owner) { name = source.name + " Instance"; verts = source.vertices; this.owner = owner; }

		/// <summary>Returns a copy; assign back to change the mesh.</summary>
		public Vector3[] vertices
		{
			get { return (Vector3[])verts.Clone(); }
			set { verts = value != null ? (Vector3[])value.Clone() : new Vector3[0]; }
		}

		public void RecalculateNormals() { }
		public void RecalculateBounds() { }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			textures = new Dictionary<string, Texture>(source.textures);
		}

		/// <summary>A blank material has no known shader, so it takes every property.</summary>
		public bool HasProperty(string propertyName) { return true; }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : new Color(0f, 0f, 0f, 0f); }
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { Texture t; return textures.TryGetValue(propertyName, out t) ? t : null; }
	}

	public class Texture : Object { }
	public class Cubemap : Texture { }

	public class Sprite : Object
	{
		public Rect rect;
	}

	public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }

	public class Light : Behaviour
	{
		public LightType type = LightType.Point;
		public float intensity = 1f;
		public int cullingMask = -1;
	}

	public class Flare : Object { }

	public class LensFlare : Behaviour
	{
		public Flare flare;
	}
}
