/*
 * Runs the gun from mouse button 0 pressed while Cam.OnCursorStay holds for the fire, aim or
 * reload button name, starting with 15 rounds. Each press of fire shoots one round and is blocked
 * only while a reload counts down. Reload sets the count at the click, then locks fire and reload
 * for a short countdown. Aim toggles in and out, and the count is written to a TextMesh every
 * frame.
 */
using UnityEngine;

public class M9Behaviour : MonoBehaviour {
	public MouseAction Cam;
	public bool isEmpty;

	public float toReload = 0.8f;
	public bool canReload=true;
	public bool canShot=true;
	Vector3 mouseLastPosition;
	Vector3 mouseDeltaPosition;
	public AudioClip M9ShotAudio;
	public AudioClip M9ReloadAudio;
	public AudioClip NoAmmoAudio;
	public Animation M9ShotAnimation;
	public Animation M9ReloadAnimation;
	public Animation M9EmptyAnimation;
	public Animation M9ERAnimation;
	public Animation M9AimInAnimation; 
	public Animation M9AimOutAnimation;

	public bool canAim = true;
	public ParticleSystem M9FireParticle;
	public float timeToReload;
	public GameObject bullet;
	public Transform barrel;
	
	public TextMesh M9Bullets;
	
	public int M9Ammo  = 15; 

	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		mouseDeltaPosition = Cam.GetHitPoint () - mouseLastPosition;
		


		
		
		
		// This checks canReload but not canShot, so firing is paced only by presses and reloads.
		if (Cam.OnCursorStay("GunFireButton") && Input.GetMouseButtonDown(0) && M9Ammo>0 && canReload ) {
			audio.PlayOneShot(M9ShotAudio);
			animation.Play ("M9ShotAnimation"); 
			M9Ammo--;
			M9FireParticle.Emit(1);
			Instantiate(bullet, barrel.position, barrel.rotation);

			
			
		}
			
		
		if (Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && canAim) {
			animation.Play ("M9AimInAnimation");
			canAim = false;
			Debug.Log("mirou");
		}
		else if (Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && !canAim) {

			animation.Play ("M9AimOutAnimation");
			canAim = true;
			}
		
			
		

		if (Cam.OnCursorStay("GunFireButton") && Input.GetMouseButtonDown(0) && M9Ammo <1) {
			audio.PlayOneShot(NoAmmoAudio);
		}

		// Played once, when the magazine runs dry, so that it cuts off no later reload or aim.
		if (M9Ammo <1 && !isEmpty) {
			animation.Play ("M9EmptyReloadAnimation");
			
		}
		isEmpty = M9Ammo <1;
		
	
		
		
		// A non-empty magazine becomes 16 at once; setting 16 and clearing canReload both keep the
		// empty-magazine branch below, which sets 15, from also running this frame.
		if (Cam.OnCursorStay("GunReloadButton") && Input.GetMouseButtonDown(0) && M9Ammo>0 && canReload && M9Ammo <16) {
			canShot = false;
			canReload = false;
			
			audio.PlayOneShot(M9ReloadAudio);
			animation.Play ("M9Reload1Animation"); 
			M9Ammo=16;
			
		}
		if (Cam.OnCursorStay("GunReloadButton") && Input.GetMouseButtonDown(0) && M9Ammo <1 && canReload && M9Ammo <16) {
			canReload = false;
			canShot = false;
			
			audio.PlayOneShot(M9ReloadAudio);
			animation.Play ("M9ReloadAnimation"); 
			M9Ammo=15;
		}
		

		
		if(!canReload ){ //TEMPORIZADOR PARA RECARREGAR
			timeToReload+= Time.deltaTime * 2;
			// toReload 0.8 with doubled time ends after about 0.4 s and restores both flags.
			if(timeToReload > toReload ){
				
				canReload = true;
				canShot = true;
				timeToReload = 0;
				

				}
		}
		
		
		
		M9Bullets.text = M9Ammo.ToString();
		
		mouseLastPosition = Cam.GetHitPoint ();
		Cam.RefreshHit();
		
	}
}
