/*
 * Runs the gun from mouse button 0 pressed while Cam.OnCursorStay holds for the fire, aim or
 * reload button name. Each press of fire shoots one round, with no cooldown between presses.
 * Reload sets the count at once, then locks fire and reload until a countdown ends. Aim toggles in
 * and out, and the count is written to a TextMesh every frame.
 */
using UnityEngine;

public class EBRBehaviour : MonoBehaviour {
	public MouseAction Cam;
	public bool canShot=true;
	public bool canReload=true;
	public float toReload = 3f;
	Vector3 mouseLastPosition;
	Vector3 mouseDeltaPosition;
	public AudioClip EBRShotAudio;
	public AudioClip EBRReloadAudio;
	public AudioClip NoAmmoAudio;
	public Animation EBRShotAnimation;
	public Animation EBRReloadAnimation;
	public Animation EBREmptyAnimation;
	public ParticleSystem EBRFireParticle;
	public GameObject bullet;
	public Transform barrel;
	public float timeToReload;
	public bool canAim = true;
	
	public TextMesh EBRBullets;
	
	public int EBRAmmo  = 11; 

	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		mouseDeltaPosition = Cam.GetHitPoint () - mouseLastPosition;
		
		// canShot is not cleared on firing, so only a reload locks out the next press.
		if (Cam.OnCursorStay("GunFireButton") && Input.GetMouseButtonDown(0) && EBRAmmo>0 && canShot && canReload) {
			audio.PlayOneShot(EBRShotAudio);
			animation.Play ("EBRShotAnimation"); 
			EBRAmmo--;
			EBRFireParticle.Emit(1);
			animation.Play ("EBRRecoilAnimation");
			Instantiate(bullet, barrel.position, barrel.rotation);

			
		}
	
		
		if (Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && canAim) {
			
			animation.Play ("EBRAimInAnimation");
			canAim = false;
			Debug.Log("mirou");
		}
		else if (Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && !canAim) {

			animation.Play ("EBRAimOutAnimation");
			canAim = true;
		}


		if (Cam.OnCursorStay("GunFireButton") && Input.GetMouseButtonDown(0) && EBRAmmo <1) {
			audio.PlayOneShot(NoAmmoAudio);	
		}
	
		
		
		
		// The count is set at the click: a non-empty magazine becomes 11, and an empty one becomes
		// 10 in the branch below. Clearing canReload here keeps that branch from also running this
		// frame.
		if (Cam.OnCursorStay("GunReloadButton") && Input.GetMouseButtonDown(0) && EBRAmmo>0 && canReload && EBRAmmo <16) {
			canShot = false;
			canReload = false;
			
			audio.PlayOneShot(EBRReloadAudio);
			animation.Play ("EBRReloadAnimation"); 
			EBRAmmo=11;
			
		}
		if (Cam.OnCursorStay("GunReloadButton") && Input.GetMouseButtonDown(0) && EBRAmmo <1 && canReload && EBRAmmo <16) {
			canReload = false;
			canShot = false;
			
			audio.PlayOneShot(EBRReloadAudio);
			animation.Play ("EBRReloadAnimation"); 
			EBRAmmo=10;
		}
		

		
		if(!canReload ){ //TEMPORIZADOR PARA RECARREGAR
			timeToReload+= Time.deltaTime * 2;
			// toReload 3 with doubled time ends after about 1.5 s and restores both flags.
			if(timeToReload > toReload ){
				
				canReload = true;
				canShot = true;
				timeToReload = 0;
				

				}
		}
		
		
		
		EBRBullets.text = EBRAmmo.ToString();
		
		mouseLastPosition = Cam.GetHitPoint ();
		Cam.RefreshHit();
		
	}
}
