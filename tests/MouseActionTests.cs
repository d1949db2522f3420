/*
 * Checks MouseAction's ray from a camera at z -10 toward two colliders at the same x and y. Each
 * frame the probe asks whether the pointer is on Button as the mouse button goes down, then
 * refreshes the hit. The front collider is the one reported, and the hit holds until RefreshHit
 * runs.
 */
using UnityEngine;
using Xunit;

public class MouseActionTests {

	class Probe : MonoBehaviour {
		public MouseAction Cam;
		public bool pressed;

		void Update () {
			pressed = Cam.OnCursorStay("Button") && Input.GetMouseButtonDown(0);
			Cam.RefreshHit();
		}
	}

	[Fact]
	public void AnswersForTheObjectUnderThePointerInTheFrameThePressBegins () {
		// A scene builder that adds nothing, so only the objects made below exist.
		PlayerLoop.buildScene = name => { };
		PlayerLoop.LoadLevel("Empty");
		GameObject camera = new GameObject("Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		MouseAction cam = camera.AddComponent<MouseAction>();
		GameObject button = new GameObject("Button");
		button.transform.position = new Vector3(5, 5, 0);
		button.AddComponent<BoxCollider>();
		GameObject behind = new GameObject("Behind");
		behind.transform.position = new Vector3(5, 5, 3);
		behind.AddComponent<BoxCollider>();
		Probe probe = new GameObject("Probe").AddComponent<Probe>();
		probe.Cam = cam;

		Input.mousePosition = new Vector3(20, 20, 0);
		PlayerLoop.RunFrame();
		Assert.False(probe.pressed);

		Input.mousePosition = new Vector3(5, 5, 0);
		Input.mouseButtonHeld = true;
		PlayerLoop.RunFrame();
		Assert.True(probe.pressed);
		// The front face of Button's unit box sits at z -0.5; Behind at z 3 is further along the
		// ray.
		Assert.Equal(new Vector3(5, 5, -0.5f), cam.GetHitPoint());
		Assert.Same(button.transform, cam.getTransform());

		Input.mousePosition = new Vector3(20, 20, 0);
		// The pointer has left, yet the stored hit still names Button until RefreshHit runs.
		Assert.True(cam.OnCursorStay("Button"));
		cam.RefreshHit();
		Assert.False(cam.OnCursorStay("Button"));
		Assert.Equal(Vector3.zero, cam.GetHitPoint());
		Input.mouseButtonHeld = false;
		PlayerLoop.RunFrame();
	}
}
