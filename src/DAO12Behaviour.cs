/*
 * Runs the gun from mouse button 0 pressed while Cam.OnCursorStay holds for the fire, aim or
 * reload button name, starting with 12 rounds. Each press of fire shoots one round with a short
 * lockout after it. Each press of reload adds a single round at once rather than starting a timed
 * refill. Aim toggles in and out, an empty click plays a sound, and the count is written to a
 * TextMesh at the end of each Update.
 */
using UnityEngine;

public class DAO12Behaviour : MonoBehaviour {
	public MouseAction Cam;
	public bool canShot=true;
	public bool canReload=true;
	public float toReload = 0.8f;
	public float toShot = 0.05f;
	Vector3 mouseLastPosition;
	Vector3 mouseDeltaPosition;
	public AudioClip DAO12ShotAudio;
	public AudioClip DAO12ReloadAudio;
	public AudioClip DAO12PumpActionAudio;
	public AudioClip NoAmmoAudio;
	public Animation DAO12ShotAnimation;
	public Animation DAO12ReloadAnimation;
	public Animation DAO12EmptyAnimation;
	public ParticleSystem DAO12FireParticle;
	public GameObject bullet;
	public Transform barrel;
	public float timeToReload;
	public float timeToShot;
	public Animation SPASRecoilAnimation;
	public bool canAim = true;
	public bool isEmpty;
	
	public TextMesh DAO12Bullets;
	
	public int DAO12Ammo  = 12; 

	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		mouseDeltaPosition = Cam.GetHitPoint () - mouseLastPosition;
		
		// GetMouseButtonDown is true only on the frame of the press, so holding the button does
		// not repeat.
		if (Cam.OnCursorStay("GunFireButton") && Input.GetMouseButtonDown(0) && DAO12Ammo>0  && canShot && canReload) {
			audio.PlayOneShot(DAO12ShotAudio);
			animation.Play ("DAO12ShotAnimation"); 
			DAO12Ammo--;
			DAO12FireParticle.Emit(1);
			 
			
			canShot = false;  
			Instantiate(bullet, barrel.position, barrel.rotation);
			animation.Play ("DAO12RecoilAnimation");

		}
	
		
		if (Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && canAim) {
			
			animation.Play ("DAO12AimInAnimation");
			canAim = false;
			Debug.Log("mirou");
		}
		else if (Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && !canAim) {

			animation.Play ("DAO12AimOutAnimation");
			canAim = true;
		}


		
		if (Cam.OnCursorStay("GunFireButton") && Input.GetMouseButtonDown(0) && DAO12Ammo <1) {
			audio.PlayOneShot(NoAmmoAudio);
			
			
		}
		if (DAO12Ammo <1 && !isEmpty) {
			animation.Play ("DAO12EmptyAnimation");
			
		}
		isEmpty = DAO12Ammo <1;
		
		
		
		
		// Allowed only below 12, so repeated clicks top the magazine up to 12 and no further.
		if (Cam.OnCursorStay("GunReloadButton") && Input.GetMouseButtonDown(0) && canReload && DAO12Ammo <12) {
			
		
			
			DAO12Ammo++;
			audio.PlayOneShot(DAO12ReloadAudio);
			animation.Play ("DAO12ReloadAnimation"); 

		}


		
		if(!canShot ){ //TEMPORIZADOR PARA DISPARO DA ARMA
			// toShot 0.05 with doubled time passes after about 0.025 s; reaching it also sets
			// canReload.
			timeToShot+= Time.deltaTime * 2;
			if(timeToShot > toShot ){
				
				canReload = true;
				canShot = true;
				timeToShot = 0;
				

				}
		}
		
		
		// Runs only while canReload is false; after toReload 0.8 (about 0.4 s with doubled time)
		// it re-enables both reload and fire.
		if(!canReload ){ //TEMPORIZADOR PARA RECARREGAR
			timeToReload+= Time.deltaTime * 2;
			if(timeToReload > toReload ){
				
				canReload = true;
				canShot = true;
				timeToReload = 0;
				

				}
		}
		
		
		
		DAO12Bullets.text = DAO12Ammo.ToString();
		
		mouseLastPosition = Cam.GetHitPoint ();
		Cam.RefreshHit();
		
	}
}
