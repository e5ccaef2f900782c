// Stand-in for Unity's Input: the host sets the mouse and key state once per frame; one finger is both a touch and the mouse, as on a phone.
namespace UnityEngine
{
	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static bool held, wasHeld, escape, wasEscape;
		static Vector3 lastPosition;
		public static Vector3 mousePosition { get; private set; }

		// Host: call once before each frame with this frame's pointer and Escape (Android back) state.
		public static void SetState(Vector3 mousePos, bool mouseHeld, bool escapeHeld)
		{
			lastPosition = mousePosition; mousePosition = mousePos;
			wasHeld = held; held = mouseHeld;
			wasEscape = escape; escape = escapeHeld;
		}

		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && held && !wasHeld;
		public static bool GetMouseButtonUp(int button) => button == 0 && !held && wasHeld;
		public static bool GetKeyDown(KeyCode key) => escape && !wasEscape;
		public static int touchCount => held || wasHeld ? 1 : 0;

		public static Touch GetTouch(int index)
		{
			if (index >= touchCount) throw new System.ArgumentException("Index out of bounds.");
			TouchPhase p = !wasHeld ? TouchPhase.Began : !held ? TouchPhase.Ended : mousePosition == lastPosition ? TouchPhase.Stationary : TouchPhase.Moved;
			return new Touch { position = mousePosition, phase = p };
		}
	}
}
