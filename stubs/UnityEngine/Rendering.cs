// Stand-in for Unity's renderers, materials, meshes, sprites, textures, line renderers, particle systems and animators: they keep the state they are given and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
		internal Renderer owner;

		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			offsets = new Dictionary<string, Vector2>(source.offsets);
			scales = new Dictionary<string, Vector2>(source.scales);
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Color GetColor(string property) { colors.TryGetValue(property, out Color c); return c; }
		public void SetColor(string property, Color value) { colors[property] = value; }
		public Vector2 mainTextureOffset { get { offsets.TryGetValue("_MainTex", out Vector2 v); return v; } set { offsets["_MainTex"] = value; } }
		public void SetTextureOffset(string property, Vector2 value) { offsets[property] = value; }
		public void SetTextureScale(string property, Vector2 value) { scales[property] = value; }
	}

	public class Renderer : Behaviour
	{
		public Material sharedMaterial;

		// Reading gives this renderer's own copy of its material, made on first read (Unity's "(Instance)").
		public Material material
		{
			get
			{
				if (sharedMaterial != null && sharedMaterial.owner != this)
					sharedMaterial = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)", owner = this };
				return sharedMaterial;
			}
			set { sharedMaterial = value; }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public bool flipX;
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		Vector3[] positions = new Vector3[0];
		public Color startColor, endColor;
		public int positionCount { get { return positions.Length; } set { System.Array.Resize(ref positions, value); } }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class Mesh : Object
	{
		int[] triangles = new int[0];
		public Vector3[] normals = new Vector3[0];
		/// <summary>
		/// A mesh here always has one submesh, and GetTriangles ignores its index, unlike Unity,
		/// which keeps a triangle list for each submesh.
		/// </summary>
		public int subMeshCount { get { return 1; } }
		public int[] GetTriangles(int submesh) { return (int[])triangles.Clone(); }
		public void SetTriangles(int[] triangles, int submesh) { this.triangles = (int[])triangles.Clone(); }
	}

	public class MeshFilter : Component
	{
		Mesh _mesh;
		// As in Unity, reading the mesh of an empty filter gives it a new mesh.
		public Mesh mesh { get { return _mesh ?? (_mesh = new Mesh()); } set { _mesh = value; } }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		/// <summary>
		/// The rect and pivot are ignored in this stub, unlike Unity, which cuts the sprite from
		/// that area of the texture.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>
		/// ReadPixels and Apply do nothing in this stub, unlike Unity, where they copy pixels from
		/// the active render target into the texture and upload them.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
		// A JPEG start and end marker only: there are no pixels to encode.
		public byte[] EncodeToJPG() { return new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 }; }
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}

	public class ParticleSystem : Component
	{
		public int particleCount { get; private set; }
		public void Emit(int count) { particleCount += count; }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		int stateHash;
		string trigger;
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bools.TryGetValue(name, out bool v); return v; }
		public void Play(int stateNameHash) { stateHash = stateNameHash; }
		public void SetTrigger(string name) { trigger = name; }
	}
}
