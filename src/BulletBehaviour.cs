using UnityEngine;

/// <summary>
/// Moves a bullet along its local negative x each frame and counts one point per target it hits.
/// </summary>
public class BulletBehaviour : MonoBehaviour {

	public int bulletSpeed = 35;
	public FiringRangeController firingRangeController;
	public GameObject bulletHole;
	public Transform bullet;
	public int score;

	// Use this for initialization
	void Start () {
	
		// Starts from the saved score; each hit reads it again, so hits from several bullets add up.
		score = PlayerPrefs.GetInt ("score");
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Speed is per frame, not per second, so bullet speed depends on frame rate.
		transform.Translate (-bulletSpeed,0,0);

		// Bullets past x 230 are destroyed so missed shots do not pile up.
		if (transform.position.x > 230) {
			Destroy(this.gameObject);
		}
	
	}

	void OnTriggerEnter (Collider coll){

		if (coll.gameObject.tag == "Target") {
			Destroy(coll.gameObject);
			Destroy (this.gameObject);
			// Read again, as other bullets may have scored since this one started.
			score = PlayerPrefs.GetInt ("score");
			score++;
			// Saves after every hit because the range and menu read the score back from
			// PlayerPrefs, not from this field.
			PlayerPrefs.SetInt("score", score);
		}


	}



}
