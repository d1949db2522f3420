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
		
		// Only the first touch, only while it moves, and only while the cursor is over "Gun".
		if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Moved && Cam.OnCursorStay("Gun") ) {
			
			var vector2 = Input.touches[0].deltaPosition;
			var _sensitivityX = vector2.x * sensitivityX * Time.deltaTime;
			// Unless invertX is set, horizontal drag is negated.
			_sensitivityX = !invertX ? _sensitivityX *= -1 : _sensitivityX;
			var _sensitivityY = vector2.y * sensitivityY * Time.deltaTime;
			_sensitivityY = !invertY ? _sensitivityY *= -1 : _sensitivityY;
			// Vertical drag becomes pitch and horizontal drag becomes yaw. A 10-pixel drag at 60
			// fps with sensitivity 5 turns about 0.83 degrees.
			transform.localEulerAngles += new Vector3( _sensitivityY, _sensitivityX, 0 );
		}
		 // Sampled after the drag check and before RefreshHit.
		 mouseLastPosition = Cam.GetHitPoint();
		 Cam.RefreshHit();
	
	}
}
