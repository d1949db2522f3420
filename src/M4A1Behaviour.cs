/*
 * Runs the gun from mouse button 0 pressed while Cam.OnCursorStay holds for the fire, aim or
 * reload button name, with a 30-round magazine. Holding fire shoots automatically, aim toggles,
 * and reload refills after a countdown. Update handles fire, aim, cooldown, the empty click and
 * empty animation, then reload. It finally shows the count on a TextMesh and stores the cursor hit
 * point so the next frame's delta measures movement.
 */
using UnityEngine;

public class M4A1Behaviour : MonoBehaviour {
	public MouseAction Cam;
	public bool canShot=true;
	public float fireRate= 0.18f;
	public float toReload = 1.1f;
	Vector3 mouseLastPosition;
	Vector3 mouseDeltaPosition;
	public AudioClip M4A1ShotAudio;
	public AudioClip M4A1ReloadAudio;
	public AudioClip NoAmmoAudio;
	public float time;
	public Animation M4A1ShotAnimation;
	public Animation M4A1ReloadAnimation;
	public Animation M4A1EmptyAnimation;
	public ParticleSystem M4A1FireParticle;
	public float timeToReload;
	public GameObject bullet;
	public Transform barrel;
	public bool canReload = true;
	public bool canAim = true;
	public bool isEmpty;
	
	public TextMesh M4A1Bullets;
	
	public int M4A1Ammo  = 30; 

	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		mouseDeltaPosition = Cam.GetHitPoint () - mouseLastPosition;
		
		// Held fire is paced only by canShot; the decrement can reach 0, and the empty checks
		// below pick that up in the same frame.
		if (Cam.OnCursorStay("GunFireButton") && Input.GetMouseButton(0) && M4A1Ammo>0 && canShot && canReload) {
			audio.PlayOneShot(M4A1ShotAudio);
			animation.Play ("M4A1ShotAnimation"); 
			M4A1Ammo--;
			M4A1FireParticle.Emit(1);
			 
			
			canShot = false;  
			animation.Play ("M4A1RecoilAnimation");
			Instantiate(bullet, barrel.position, barrel.rotation);
			
		}
	
		
		if (Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && canAim) {
			
			animation.Play ("M4A1AimInAnimation");
			canAim = false;
			Debug.Log("mirou");
		}
		else if (Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && !canAim) {

			animation.Play ("M4A1AimOutAnimation");
			canAim = true;
		}
		
		
		
		if(!canShot ){ //TEMPORIZADOR PARA DISPARO DA ARMA
			// Doubled time: with fireRate 0.18 at 60 fps, 6 frames add about 0.2, giving about 0.1
			// s per shot.
			time+= Time.deltaTime * 2;
			if(time > fireRate ){
				
				canShot = true;
				time = 0;
				
			}
		}
		
		
		
		
		if (Cam.OnCursorStay("GunFireButton") && Input.GetMouseButtonDown(0) && M4A1Ammo <1) {
			audio.PlayOneShot(NoAmmoAudio);
			
			
		}
		// Played once, when the magazine runs dry, so that it cuts off no later reload or aim.
		if (M4A1Ammo <1 && !isEmpty) {
			animation.Play ("M4A1EmptyAnimation");
			
		}
		isEmpty = M4A1Ammo <1;
		
		
		
		
		if (Cam.OnCursorStay("GunReloadButton") && Input.GetMouseButtonDown(0) && canReload && M4A1Ammo <31) {
			canReload = false;
			
			audio.PlayOneShot(M4A1ReloadAudio);
			animation.Play ("M4A1ReloadAnimation"); 
			
			
		}
		
		
		
		
		if(!canReload ){ //TEMPORIZADOR PARA RECARREGAR
			timeToReload+= Time.deltaTime * 2;
			if(timeToReload > toReload ){
				
				canReload = true;
				timeToReload = 0;
				
				// Checked when toReload 1.1 (about 0.55 s) runs out. Fire is blocked until then,
				// so a count of 0 at the click stays 0 and yields 30; any other count yields 31.
				if(M4A1Ammo<1){
					M4A1Ammo =30;
				}
				else{
					M4A1Ammo =31;
					
				}
				
				
				
				
			}
		}
		
		
		
		M4A1Bullets.text = M4A1Ammo.ToString();
		
		mouseLastPosition = Cam.GetHitPoint ();
		Cam.RefreshHit();
		
	}
}
