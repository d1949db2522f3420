/*
 * Runs the shooting-range round as a state machine. A start-button click leads to a short
 * countdown, then play that spawns targets at shrinking intervals, then the game-over scene. Score
 * lives in PlayerPrefs under "score". This script zeroes it and displays it, while bullets
 * increment it elsewhere. A target that reaches this object's trigger costs one of pointsToLose.
 * When none are left, play ends.
 */
using UnityEngine;

public class FiringRangeController : MonoBehaviour {

	public MouseAction Cam;
	private Vector3 mouseLastPosition;
	private Vector3 mouseDeltaPosition;

	public bool canStart = false;
	/// <summary>
	/// clockToStart and timeToStart are shared by the countdown and the spawn timer.
	/// </summary>
	public float clockToStart = 0.0f;
	public float timeToStart = 2.0f;

	public GameObject GunStartButton;
	public GameObject startingText;
	public GameObject scoreText;
	public GameObject target;
	
	public TextMesh meshScore;

	public bool canSpawnTarget = true;

	public int wereSpawnTarget;
	public int dificultTarget = 1;
	public int pointsToLose = 3;
	public int score;
	public int highScore;

	public TextMesh highScoreTextMesh;

	public AudioClip hornSound;

	public Transform spawnLocation1;
	public Transform spawnLocation2;
	public Transform spawnLocation3;
	public Transform spawnLocation4;
	public Transform spawnLocation5;

	public FiringRangeState currentState = FiringRangeState.WAITINGSTART;

	public enum FiringRangeState{

		WAITINGSTART,STARTING,PLAYING,GAMEOVER
	}

	// Use this for initialization
	void Start () {
	
		// Three targets may get past before the round is lost.
		pointsToLose = 3;


	}

	void OnTriggerEnter(Collider coll){
	
		if (coll.gameObject.tag == "Target") {
			// Each target entering this trigger is a miss. The horn marks it.
			pointsToLose--;
			audio.PlayOneShot(hornSound);
		}

	}

	// Update is called once per frame
	void Update () {
	
		mouseDeltaPosition = Cam.GetHitPoint() - mouseLastPosition;

		Debug.Log ("HighScore : " + PlayerPrefs.GetInt("highScore"));
		Debug.Log ("Score : " + PlayerPrefs.GetInt("score"));

		switch (currentState) {

		case FiringRangeState.WAITINGSTART:


			if(Cam.OnCursorStay("GunStartButton")&& Input.GetMouseButtonDown(0)){

				GunStartButton.SetActive(false);
				currentState = FiringRangeState.STARTING;
				startingText.SetActive(true);
			}


			break;
		case FiringRangeState.STARTING:

			// The score and the countdown length are reset on every STARTING frame, not just on
			// entry.
			PlayerPrefs.SetInt("score",0);
			timeToStart = 2.0f;
			
			
			if(!canStart){
				
				// At 1.2x speed, the 2.0 countdown takes about 1.67 s.
				clockToStart += Time.deltaTime * 1.2f;
				
				if(clockToStart >= timeToStart){
					
					clockToStart = 0.0f;
					canStart = true;
					startingText.SetActive(false);
					currentState = FiringRangeState.PLAYING;
					audio.PlayOneShot(hornSound);

				}
				
			}
			
			
			break;
		case FiringRangeState.PLAYING:

			// Integer Random.Range excludes the upper bound, so this picks 1 to 5, one per spawn
			// point.
			wereSpawnTarget = Random.Range (1,6);
			scoreText.SetActive(true);
			meshScore.text = PlayerPrefs.GetInt("score").ToString();
		
			if(canSpawnTarget){
				
				if(wereSpawnTarget == 1){
					
					Instantiate(target,spawnLocation1.position,spawnLocation1.rotation);
					canSpawnTarget = false;
					
				}
				
				if(wereSpawnTarget == 2){
					
					Instantiate (target, spawnLocation2.position, spawnLocation1.rotation);
					canSpawnTarget = false;
					
					
				}
				
				if(wereSpawnTarget == 3){
					
					Instantiate (target, spawnLocation3.position, spawnLocation1.rotation);
					canSpawnTarget = false;
					
					
				}
				
				if(wereSpawnTarget == 4){
					
					Instantiate (target, spawnLocation4.position, spawnLocation1.rotation);
					canSpawnTarget = false;
					
					
				}
				
				if(wereSpawnTarget == 5){
					
					Instantiate (target, spawnLocation5.position, spawnLocation1.rotation);
					canSpawnTarget = false;
					
					
				}
				
				// Each spawn shortens the next interval by 0.015. The first wait is 1.985 at 1.5x,
				// about 1.32 s. After roughly 133 spawns the threshold reaches zero, and a target
				// appears every frame.
				timeToStart -= 0.015f;
				clockToStart = 0.0f;
				canSpawnTarget = false;
				
			} 
			
			if(!canSpawnTarget){
				
				// This also runs on the frame a target spawns, so the wait starts counting
				// immediately.
				clockToStart += Time.deltaTime * 1.5f;
				
				if(clockToStart >= timeToStart){
					
					canSpawnTarget = true;
					
				}
				
			}
			
			if (pointsToLose <= 0){
				
				currentState = FiringRangeState.GAMEOVER;
				
			}


			break;
		case FiringRangeState.GAMEOVER:

			// This runs every frame while in GAMEOVER until the scene changes.
			Application.LoadLevel("GameOverScene");


			break;
		}


		mouseLastPosition = Cam.GetHitPoint();
		Cam.RefreshHit();

	}
}
