using UnityEngine;

public class TargetBehaviour : MonoBehaviour {
	
	public float targetSpeed;
	
	public FiringRangeController FiringRangeController;
	public int pointsToLose;
	
	// Use this for initialization
	void Start () {
		// Units per frame, not scaled by deltaTime, so on-screen speed follows frame rate.
		targetSpeed = Random.Range(0.8f,1.5f);
		// Each target reads the shared count when it spawns, and again when it gets past.
		pointsToLose = PlayerPrefs.GetInt("pointsToLose");
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.Translate(0-targetSpeed, 0, 0);
		// Crossing x = 24 counts as getting past.
		if(transform.position.x < 24)
		{
			Destroy(gameObject);
			// Read again, as other targets may have lowered it since this one spawned. The
			// pre-decrement stores the reduced value. Destroy takes effect at end of frame, so
			// this line still runs.
			pointsToLose = PlayerPrefs.GetInt("pointsToLose");
			PlayerPrefs.SetInt("pointsToLose", --pointsToLose);
		}
	}
}
