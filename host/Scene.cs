// The scene and prefabs that the scripts expect, built from blank placeholders and plain data, as the Unity scene would hold them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CatlikeCoding.TextBox;
using UnityEngine;

public static partial class Scene
{
	public static Camera Camera2D, Camera3D;
	static Transform prefabs;
	static readonly Dictionary<Type, Component> singles = new Dictionary<Type, Component>();
	// Inspector fields that the scene leaves empty: the code tests them for null and fills them itself.
	static readonly string[] Empty = { "PANEL_ACTUAL", "CARTEL_TEMP", "RULETA_GO", "TEMP_MODULO_0", "TEMP_MODULO_180", "TEMPPULSADO", "REEL" };

	// Builds the whole scene as a scene load: objects and references first, then Awake and OnEnable, then the first frame.
	public static void Build()
	{
		Engine.Reset();
		singles.Clear();
		Engine.Loading = true;
		GameObject holder = new GameObject("PREFABS");
		holder.SetActive(false);
		prefabs = holder.transform;
		BuildScene();
		foreach (GameObject go in Engine.AllGameObjects().ToList())
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) Wire(mb);
		Engine.EndLoading();
	}

	public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		go.SetActive(active);
		return go;
	}

	public static GameObject Prefab(string name) { return Obj(name, prefabs); }

	// A scene object carrying one of the game's own components that others find by name or by inspector field.
	public static T Single<T>(string name, Transform parent = null) where T : MonoBehaviour, new()
	{
		T c = Obj(name, parent).AddComponent<T>();
		singles[typeof(T)] = c;
		return c;
	}

	public static BoxCollider2D Button(string name, Transform parent, float x, float y, float z = 0, float w = 1, float h = 1, bool active = true)
	{
		BoxCollider2D b = Obj(name, parent, x, y, z, active).AddComponent<BoxCollider2D>();
		b.size = new Vector2(w, h);
		return b;
	}

	public static BoxCollider Box(string name, Transform parent, float x, float y, float z, float size = 1)
	{
		BoxCollider b = Obj(name, parent, x, y, z).AddComponent<BoxCollider>();
		b.size = new Vector3(size, size, size);
		return b;
	}

	public static TextBox Text(string name, Transform parent, bool active = true) { return Obj(name, parent, 0, 0, 0, active).AddComponent<TextBox>(); }

	public static T[] Many<T>(string name, Transform parent, int n, Func<string, Transform, T> make) { return Enumerable.Range(0, n).Select(i => make(name + i, parent)).ToArray(); }
	public static GameObject[] Objs(string name, Transform parent, int n, bool active = true) { return Many(name, parent, n, (s, p) => Obj(s, p, 0, 0, 0, active)); }
	public static TextBox[] Texts(string name, Transform parent, int n) { return Many(name, parent, n, (s, p) => Text(s, p)); }

	public static AnimationCurve Linear() { return AnimationCurve.Linear(0, 0, 1, 1); }

	// The inspector references that the build left empty: the game's own components point at the scene's one of that type,
	// engine parts get a blank child named after the field, curves run linearly from 0 to 1.
	static void Wire(MonoBehaviour mb)
	{
		for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				Type ft = f.FieldType;
				object v = f.GetValue(mb);
				if (ft == typeof(AnimationCurve) && (v == null || ((AnimationCurve)v).keys.Length == 0)) f.SetValue(mb, Linear());
				if (v != null && !(v is UnityEngine.Object o && o == null) || Empty.Contains(f.Name)) continue;
				if (singles.TryGetValue(ft, out Component s)) f.SetValue(mb, s);
				else if (ft == typeof(GameObject)) f.SetValue(mb, Obj(f.Name, mb.transform, 0, 0, 0, false));
				else if (ft == typeof(Transform)) f.SetValue(mb, Obj(f.Name, mb.transform).transform);
				else if (ft == typeof(Material)) f.SetValue(mb, new Material());
				else if (ft == typeof(Sprite)) f.SetValue(mb, new Sprite());
				else if (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract && (ft.Namespace ?? "").Length > 0 && ft != typeof(Camera))
				{
					GameObject go = Obj(f.Name, mb.transform);
					f.SetValue(mb, typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes).MakeGenericMethod(ft).Invoke(go, null));
				}
			}
	}
}
