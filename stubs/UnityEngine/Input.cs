// Stand-in for the Unity engine (namespace UnityEngine): input that the host sets before each
// frame. A press or a key release holds only in the frame where it happens.
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode {
		Escape
	}

	public enum TouchPhase {
		Moved
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public static class Input {

		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static Touch[] touches = new Touch[0];

		// Set by the host: the first mouse button and the keys held in this frame.
		public static bool mouseButtonHeld;
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();

		static bool mouseButtonHeldBefore;
		static readonly HashSet<KeyCode> keysHeldBefore = new HashSet<KeyCode>();

		public static bool GetMouseButton (int button) {
			return button == 0 && mouseButtonHeld;
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseButtonHeld && !mouseButtonHeldBefore;
		}

		public static bool GetKeyUp (KeyCode key) {
			return keysHeldBefore.Contains(key) && !keysHeld.Contains(key);
		}

		internal static void EndFrame () {
			mouseButtonHeldBefore = mouseButtonHeld;
			keysHeldBefore.Clear();
			keysHeldBefore.UnionWith(keysHeld);
		}
	}
}
