/*
 * Runs the gun from mouse button 0 pressed while Cam.OnCursorStay holds for the fire, aim or
 * reload button name. Holding fire shoots automatically, aim toggles in and out, and reload
 * refills after a countdown. Update checks the buttons in a fixed order, advances the fire and
 * reload countdowns, then writes the round count to a TextMesh. Firing needs both canShot and
 * canReload, so no round leaves during a reload.
 */
using UnityEngine;

public class AK74MBehaviour : MonoBehaviour {
	public MouseAction Cam;
	public bool canShot=true;
	public float fireRate= 0.22f;
	public float toReload = 2.6f;
	Vector3 mouseLastPosition;
	Vector3 mouseDeltaPosition;
	public AudioClip AK74ShotAudio;
	public AudioClip AK74ReloadAudio;
	public AudioClip NoAmmoAudio;
	public float time;
	public Animation AK74ShotAnimation;
	public Animation AK74ReloadAnimation;
	public Animation AK74EmptyAnimation;
	public ParticleSystem AK74FireParticle;
	public GameObject bullet;
	public Transform barrel;
	public float timeToReload;
	public bool canReload = true;
	public bool canAim = true;
	public bool isEmpty;
	public Animation AK74AimInAnimation;
	
	public TextMesh AK74Bullets;
	
	public int AK74Ammo  = 30; 

	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		mouseDeltaPosition = Cam.GetHitPoint () - mouseLastPosition;
		
		// GetMouseButton is true on each held frame, so fire repeats whenever the cooldown has
		// restored canShot.
		if (Cam.OnCursorStay("GunFireButton") && Input.GetMouseButton(0) && AK74Ammo>0 && canShot && canReload) {
			audio.PlayOneShot(AK74ShotAudio);
			animation.Play ("AK74ShotAnimation"); 
			AK74Ammo--;
			AK74FireParticle.Emit(1);
			 
			
			canShot = false;  
			animation.Play ("AK74RecoilAnimation");
			Instantiate(bullet, barrel.position, barrel.rotation);
			
		}
	
		
		if (Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && canAim) {
			
			animation.Play ("AK74AimInAnimation");
			canAim = false;
			Debug.Log("mirou");
		}
		else if (Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && !canAim) {

			animation.Play ("AK74AimOutAnimation");
			canAim = true;
		}
		
		
		
		if(!canShot ){ //TEMPORIZADOR PARA DISPARO DA ARMA
			// Time runs doubled: at 60 fps each frame adds about 0.033, so the 7th frame passes
			// fireRate 0.22, which gives about 0.12 s between shots.
			time+= Time.deltaTime * 2;
			if(time > fireRate ){
				
				canShot = true;
				time = 0;
				
			}
		}
		
		
		
		
		if (Cam.OnCursorStay("GunFireButton") && Input.GetMouseButtonDown(0) && AK74Ammo <1) {
			audio.PlayOneShot(NoAmmoAudio);
			
			
		}
		if (AK74Ammo <1 && !isEmpty) {
			animation.Play ("AK74EmptyAnimation");
			
		}
		isEmpty = AK74Ammo <1;
		
		
		
		
		if (Cam.OnCursorStay("GunReloadButton") && Input.GetMouseButtonDown(0) && canReload && AK74Ammo <31) {
			canReload = false;
			
			audio.PlayOneShot(AK74ReloadAudio);
			animation.Play ("AK74ReloadAnimation"); 
			
			
		}
		
		
		
		
		if(!canReload ){ //TEMPORIZADOR PARA RECARREGAR
			timeToReload+= Time.deltaTime * 2;
			if(timeToReload > toReload ){
				
				canReload = true;
				timeToReload = 0;
				
				// The count is set when the countdown ends (toReload 2.6 doubled, about 1.3 s),
				// not at the click; a magazine still at 0 gets 30, any other count gets 31.
				if(AK74Ammo<1){
					AK74Ammo =30;
				}
				else{
					AK74Ammo =31;
					
				}
				
				
				
				
			}
		}
		
		
		
		AK74Bullets.text = AK74Ammo.ToString();
		
		mouseLastPosition = Cam.GetHitPoint ();
		Cam.RefreshHit();
		
	}
}
