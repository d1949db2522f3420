/*
 * Handles the menu and gun-selection screens. Each frame it checks which named button Cam reports
 * under the cursor and whether the left button was just clicked. Scene changes pass choices
 * through PlayerPrefs. The gun buttons set their own key to "True" before GunPlayScene loads, and
 * the back and select buttons reset all twenty gun keys to "False" first. It also copies a new
 * best score from "score" to "highScore" and shows both values.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	public MouseAction Cam;
	private Vector3 mouseLastPosition;
	private Vector3 mouseDeltaPosition;
	private Transform currentObj;

	public bool inGameScene;
	public bool isGunModel = true;

	public GunScript gunScript;

	public GameObject target;
	public GameObject GunModel1;
	public GameObject GunModel2;
	public GameObject gunBackButton;

	public TextMesh bestScore;
	public TextMesh score;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		mouseDeltaPosition = Cam.GetHitPoint() - mouseLastPosition;
		
		
		// LoadLevel does not stop this method, so the PlayerPrefs writes below still run this
		// frame.
		if (Cam.OnCursorStay("Select Gun") && Input.GetMouseButtonDown(0)){
			
			Application.LoadLevel("LoadingScene");

			// Clearing every gun key is what keeps only the next chosen gun active. GunScript only
			// switches models on, never off.
			PlayerPrefs.SetString("ACWR","False");
			PlayerPrefs.SetString("AK74M","False");
			PlayerPrefs.SetString("ASVAL","False");
			PlayerPrefs.SetString("M4A1","False");
			PlayerPrefs.SetString("M9","False");
			PlayerPrefs.SetString("M60E4","False");
			PlayerPrefs.SetString("M107","False");
			PlayerPrefs.SetString("MP443","False");
			PlayerPrefs.SetString("P90","False");
			PlayerPrefs.SetString("SCARH","False");
			PlayerPrefs.SetString("M16","False");
			PlayerPrefs.SetString("SVD","False");
			PlayerPrefs.SetString("SPAS12","False");
			PlayerPrefs.SetString("SCARL","False");
			PlayerPrefs.SetString("PP19","False");
			PlayerPrefs.SetString("EBR","False");
			PlayerPrefs.SetString("L85A2","False");
			PlayerPrefs.SetString("A91","False");
			PlayerPrefs.SetString("DAO12","False");
			PlayerPrefs.SetString("RPG","False");
		
		}
		
		// In the editor Application.Quit has no effect, so the log line is the visible sign the
		// button worked.
		if (Cam.OnCursorStay("Exit") && Input.GetMouseButtonDown(0)){
			
			Application.Quit();
			Debug.Log("Exit");
			
		}
		
		// Same reset as Select Gun: all twenty keys go back to "False" before the next choice.
		if(Cam.OnCursorStay("GunBackButton")&& Input.GetMouseButtonDown(0)){
			
			Application.LoadLevel("LoadingScene");

			PlayerPrefs.SetString("ACWR","False");
			PlayerPrefs.SetString("AK74M","False");
			PlayerPrefs.SetString("ASVAL","False");
			PlayerPrefs.SetString("M4A1","False");
			PlayerPrefs.SetString("M9","False");
			PlayerPrefs.SetString("M60E4","False");
			PlayerPrefs.SetString("M107","False");
			PlayerPrefs.SetString("MP443","False");
			PlayerPrefs.SetString("P90","False");
			PlayerPrefs.SetString("SCARH","False");
			PlayerPrefs.SetString("M16","False");
			PlayerPrefs.SetString("SVD","False");
			PlayerPrefs.SetString("SPAS12","False");
			PlayerPrefs.SetString("SCARL","False");
			PlayerPrefs.SetString("PP19","False");
			PlayerPrefs.SetString("EBR","False");
			PlayerPrefs.SetString("L85A2","False");
			PlayerPrefs.SetString("A91","False");
			PlayerPrefs.SetString("DAO12","False");
			PlayerPrefs.SetString("RPG","False");
			
		}

		// The two page buttons swap which of the two gun model groups is shown.
		if(Cam.OnCursorStay("SwitchPageToGuns2Button")&& Input.GetMouseButtonDown(0)){
			GunModel1.SetActive(false);
			GunModel2.SetActive(true);
		}

		if(Cam.OnCursorStay("SwitchPageToGuns1Button")&& Input.GetMouseButtonDown(0)){
			GunModel1.SetActive(true);
			GunModel2.SetActive(false);
		}

		// Going to the menu or the firing range sets canADS to "true".
		if(Cam.OnCursorStay("BackToMenuButton")&& Input.GetMouseButtonDown(0)){
			Application.LoadLevel("MenuScene");
			PlayerPrefs.SetString("canADS","true");
		}


		if(Cam.OnCursorStay("GunFiringButton") && Input.GetMouseButtonDown(0)){
			
			Application.LoadLevel("FiringRange");
			PlayerPrefs.SetString("canADS","true");

			
			
		}
		
		//==============Guns===============
		
		if(Cam.OnCursorStay("A91")&& Input.GetMouseButtonDown(0)){
			
			// Only this gun's key becomes "True". It relies on the earlier reset to have cleared
			// the others.
			Application.LoadLevel("GunPlayScene");
			PlayerPrefs.SetString("A91","True");
			currentObj = Cam.getTransform();
			
		}
		
		if(Cam.OnCursorStay("DAO12")&& Input.GetMouseButtonDown(0)){
			
			Application.LoadLevel("GunPlayScene");
			PlayerPrefs.SetString("DAO12","True");
			currentObj = Cam.getTransform();
			
		}
		
		if(Cam.OnCursorStay("EBR")&& Input.GetMouseButtonDown(0)){
			
			Application.LoadLevel("GunPlayScene");
			PlayerPrefs.SetString("EBR","True");
			currentObj = Cam.getTransform();
			
		}
		
		if(Cam.OnCursorStay("L85A2")&& Input.GetMouseButtonDown(0)){
			
			Application.LoadLevel("GunPlayScene");
			PlayerPrefs.SetString("L85A2","True");
			currentObj = Cam.getTransform();
		}
		
		if(Cam.OnCursorStay("M16")&& Input.GetMouseButtonDown(0)){
			
			Application.LoadLevel("GunPlayScene");
			PlayerPrefs.SetString("M16","True");
			currentObj = Cam.getTransform();
		}
		
		if(Cam.OnCursorStay("PP19")&& Input.GetMouseButtonDown(0)){
			
			Application.LoadLevel("GunPlayScene");
			PlayerPrefs.SetString("PP19","True");
			currentObj = Cam.getTransform();
		}
		
		if(Cam.OnCursorStay("RPG")&& Input.GetMouseButtonDown(0)){
			
			Application.LoadLevel("GunPlayScene");
			PlayerPrefs.SetString("RPG","True");
			currentObj = Cam.getTransform();
			
		}
		
		if(Cam.OnCursorStay("SCARL")&& Input.GetMouseButtonDown(0)){
			
			Application.LoadLevel("GunPlayScene");
			PlayerPrefs.SetString("SCARL","True");
			currentObj = Cam.getTransform();
			
		}
		
		if(Cam.OnCursorStay("SPAS12")&& Input.GetMouseButtonDown(0)){
			
			Application.LoadLevel("GunPlayScene");
			PlayerPrefs.SetString("SPAS12","True");
			currentObj = Cam.getTransform();
			
		}
		
		if(Cam.OnCursorStay("SVD")&& Input.GetMouseButtonDown(0)){
			
			Application.LoadLevel("GunPlayScene");
			PlayerPrefs.SetString("SVD","True");
			currentObj = Cam.getTransform();
			
		}

		// From here on, each gun also sets canADS to "false". The ten guns above leave canADS as
		// it was.
		if(Cam.OnCursorStay("ACWR")&& Input.GetMouseButtonDown(0)){
			
			Application.LoadLevel("GunPlayScene");
			PlayerPrefs.SetString("ACWR","True");
			currentObj = Cam.getTransform();
			PlayerPrefs.SetString("canADS","false");
			
		}
		
		if(Cam.OnCursorStay("AK74M")&& Input.GetMouseButtonDown(0)){
			
			Application.LoadLevel("GunPlayScene");
			PlayerPrefs.SetString("AK74M","True");
			currentObj = Cam.getTransform();
			PlayerPrefs.SetString("canADS","false");
			
		}

		if(Cam.OnCursorStay("ASVAL")&& Input.GetMouseButtonDown(0)){
			
			Application.LoadLevel("GunPlayScene");
			PlayerPrefs.SetString("ASVAL","True");
			currentObj = Cam.getTransform();
			PlayerPrefs.SetString("canADS","false");
			
		}

		if(Cam.OnCursorStay("M4A1")&& Input.GetMouseButtonDown(0)){
			
			Application.LoadLevel("GunPlayScene");
			PlayerPrefs.SetString("M4A1","True");
			currentObj = Cam.getTransform();
			PlayerPrefs.SetString("canADS","false");
			
		}

		if(Cam.OnCursorStay("M9")&& Input.GetMouseButtonDown(0)){
			
			Application.LoadLevel("GunPlayScene");
			PlayerPrefs.SetString("M9","True");
			currentObj = Cam.getTransform();
			PlayerPrefs.SetString("canADS","false");
			
		}
		
		if(Cam.OnCursorStay("M60E4")&& Input.GetMouseButtonDown(0)){
			
			Application.LoadLevel("GunPlayScene");
			PlayerPrefs.SetString("M60E4","True");
			currentObj = Cam.getTransform();
			PlayerPrefs.SetString("canADS","false");
			
		}
		
		if(Cam.OnCursorStay("M107")&& Input.GetMouseButtonDown(0)){
			
			Application.LoadLevel("GunPlayScene");
			PlayerPrefs.SetString("M107","True");
			currentObj = Cam.getTransform();
			PlayerPrefs.SetString("canADS","false");
			
		}
		
		if(Cam.OnCursorStay("MP443")&& Input.GetMouseButtonDown(0)){
			
			Application.LoadLevel("GunPlayScene");
			PlayerPrefs.SetString("MP443","True");
			currentObj = Cam.getTransform();
			PlayerPrefs.SetString("canADS","false");
			
		}
		
		if(Cam.OnCursorStay("P90")&& Input.GetMouseButtonDown(0)){
			
			Application.LoadLevel("GunPlayScene");
			PlayerPrefs.SetString("P90","True");
			currentObj = Cam.getTransform();
			PlayerPrefs.SetString("canADS","false");
			
		}
		
		if(Cam.OnCursorStay("SCARH")&& Input.GetMouseButtonDown(0)){
			
			Application.LoadLevel("GunPlayScene");
			PlayerPrefs.SetString("SCARH","True");
			currentObj = Cam.getTransform();
			PlayerPrefs.SetString("canADS","false");
			
		}

		// A missing key reads as 0, so the first positive score becomes the best.
		if (PlayerPrefs.GetInt("score") > PlayerPrefs.GetInt("highScore")) {
			
			PlayerPrefs.SetInt("highScore",PlayerPrefs.GetInt("score"));
			
		}
		
		// The text is rebuilt every frame, so it always shows the current stored values.
		score.text = "-Score : " + PlayerPrefs.GetInt("score");
		bestScore.text = "-Best   : " + PlayerPrefs.GetInt("highScore");

		// The hit point is read before RefreshHit, which matches the order in the other Cam-driven
		// scripts.
		mouseLastPosition = Cam.GetHitPoint();
		Cam.RefreshHit();

	
	}
}
