// Stand-in for Unity's Camera: orthographic and perspective screen-to-world projection from the camera's transform; renders nothing.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public float depth;
		public RenderTexture targetTexture;

		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.AllGameObjects())
				{
					if (!go.activeInHierarchy || go.tag != "MainCamera") continue;
					foreach (Camera c in go.GetComponents<Camera>()) if (c.enabled) return c;
				}
				return null;
			}
		}

		public void Render() { }

		// Screen pixel (x, y) and distance z along the view direction to world space.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float aspect = (float)Screen.width / Screen.height, nx = p.x / Screen.width * 2 - 1, ny = p.y / Screen.height * 2 - 1;
			float h = orthographic ? orthographicSize : p.z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return transform.position + transform.rotation * new Vector3(nx * h * aspect, ny * h, p.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 start = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
			return new Ray(start, orthographic ? transform.rotation * Vector3.forward : start - transform.position);
		}
	}
}
