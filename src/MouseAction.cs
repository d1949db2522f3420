using UnityEngine;

/// <summary>
/// Sits on the camera and tells what the pointer is over: a ray from this camera through the
/// pointer, cast at the first question in a frame and kept until RefreshHit, so that the checks in
/// one frame share one hit.
/// </summary>
public class MouseAction : MonoBehaviour {

	private RaycastHit hit;
	private bool hasHit;
	private bool isCast;

	void Cast () {
		if(!isCast){
			hasHit = Physics.Raycast(GetComponent<Camera>().ScreenPointToRay(Input.mousePosition), out hit);
			isCast = true;
		}
	}

	// True when the kept hit is an object of that name.
	public bool OnCursorStay (string name) {
		Cast();
		return hasHit && hit.transform.name == name;
	}

	// Zero when nothing is hit.
	public Vector3 GetHitPoint () {
		Cast();
		return hasHit ? hit.point : Vector3.zero;
	}

	public Transform getTransform () {
		Cast();
		return hasHit ? hit.transform : null;
	}

	// The next question casts again, on the pointer of that moment.
	public void RefreshHit () {
		isCast = false;
	}
}
