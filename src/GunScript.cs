/*
 * Shows the gun chosen on the selection screen. Each frame it reads the twenty gun keys from
 * PlayerPrefs and activates the model whose key is exactly "True". It only ever calls
 * SetActive(true), so a model stays on until the scene reloads. Keeping to one gun depends on
 * GameController resetting every key to "False" before a new choice. A missing key reads as an
 * empty string and activates nothing.
 */
using UnityEngine;

public class GunScript : MonoBehaviour {

	public GameController gameController;

	public GameObject	ACWR;
	public GameObject	AK74M;
	public GameObject	ASVAL;
	public GameObject	M4A1;
	public GameObject	M9;
	public GameObject	M60E4;
	public GameObject	M107;
	public GameObject	MP443;
	public GameObject	P90;
	public GameObject	SCARH;
	public GameObject	A91;
	public GameObject	DAO12;
	public GameObject	EBR;
	/// <summary>
	/// This object is driven by the "L85A2" key.
	/// </summary>
	public GameObject	L85E2;
	public GameObject	M16;
	public GameObject	PP19;
	public GameObject	RPG;
	public GameObject	SCARL;
	public GameObject	SPAS12;
	public GameObject	SVD;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The comparison is case-sensitive, which matches the "True" GameController writes.
		if(PlayerPrefs.GetString("SVD")=="True"){
			SVD.SetActive(true);
		}
		
		if(PlayerPrefs.GetString("SPAS12")=="True"){
			SPAS12.SetActive(true);
		}
		
		if(PlayerPrefs.GetString("SCARL")=="True"){
			SCARL.SetActive(true);
		}
		
		if(PlayerPrefs.GetString("RPG")=="True"){
			RPG.SetActive(true);
		}
		
		if(PlayerPrefs.GetString("PP19")=="True"){
			PP19.SetActive(true);
		}
		
		if(PlayerPrefs.GetString("M16")=="True"){
			M16.SetActive(true);
		}
		
		// The key here is "L85A2", but the object switched on is the L85E2 field.
		if(PlayerPrefs.GetString("L85A2")=="True"){
			L85E2.SetActive(true);
		}
		
		if(PlayerPrefs.GetString("EBR")=="True"){
			EBR.SetActive(true);
		}
		
		if(PlayerPrefs.GetString("DAO12")=="True"){
			DAO12.SetActive(true);
		}
		
		if(PlayerPrefs.GetString("A91")=="True"){
			A91.SetActive(true);
		}
		
		if(PlayerPrefs.GetString("ACWR")=="True"){
			ACWR.SetActive(true);
		}
		
		if(PlayerPrefs.GetString("AK74M")=="True"){
			AK74M.SetActive(true);
		}
		
		if(PlayerPrefs.GetString("ASVAL")=="True"){
			ASVAL.SetActive(true);
		}
		
		if(PlayerPrefs.GetString("M4A1")=="True"){
			M4A1.SetActive(true);
		}
		
		if(PlayerPrefs.GetString("M9")=="True"){
			M9.SetActive(true);
		}
		
		if(PlayerPrefs.GetString("M60E4")=="True"){
			M60E4.SetActive(true);
		}
		
		if(PlayerPrefs.GetString("M107")=="True"){
			M107.SetActive(true);
		}
		
		if(PlayerPrefs.GetString("MP443")=="True"){
			MP443.SetActive(true);
		}
		
		if(PlayerPrefs.GetString("P90")=="True"){
			P90.SetActive(true);
		}
		
		if(PlayerPrefs.GetString("SCARH")=="True"){
			SCARH.SetActive(true);
		}

	
	}
}
