/*
 * Turns this object with a one-finger drag, but only while Cam.OnCursorStay reports Gun. Each
 * frame it stores Cam's hit point and then calls Cam.RefreshHit.
 */
using UnityEngine;


[AddComponentMenu("Camera-Control/Touch Look")]
public class TouchLook : MonoBehaviour {
	
	public MouseAction Cam;
	private Vector3 mouseLastPosition;
	private Vector3 mouseDeltaPosition;
	
	public float sensitivityX = 5f;
	public float sensitivityY = 5f;
    public bool invertX;
    public bool invertY;
	
	void Start() {
	}
	void Update() {
		
		mouseDeltaPosition = Cam.GetHitPoint() - mouseLastPosition;
		
		if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Moved && Cam.OnCursorStay("Gun") ) {
			
			var drag = Input.touches[0].deltaPosition;
			var yaw = drag.x * sensitivityX * Time.deltaTime;
			// The value is negated unless invertX is set. For example, a 10-pixel drag at
			// sensitivity 5 and 0.02 s gives 1 degree, applied as -1.
			yaw = !invertX ? yaw *= -1 : yaw;
			var pitch = drag.y * sensitivityY * Time.deltaTime;
			pitch = !invertY ? pitch *= -1 : pitch;
			transform.localEulerAngles += new Vector3( pitch, yaw, 0 );
		}
		 mouseLastPosition = Cam.GetHitPoint();
		 Cam.RefreshHit();
	
	}
}
