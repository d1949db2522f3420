/*
 * Runs the gun from mouse button 0 pressed while Cam.OnCursorStay holds for the fire, aim or
 * reload button name, starting with 20 rounds. Holding fire shoots automatically, aim toggles, and
 * reload refills after a countdown. Each Update handles fire, aim, the empty click and empty
 * animation, then reload. It ends by showing the count on a TextMesh and storing the cursor hit
 * point for the next frame's movement delta.
 */
using UnityEngine;

public class ASVALBehaviour : MonoBehaviour {
	public MouseAction Cam;
	public bool canShot=true;
	public float fireRate= 0.15f;
	public float toReload = 2.4f;
	Vector3 mouseLastPosition;
	Vector3 mouseDeltaPosition;
	public AudioClip ASVALShotAudio;
	public AudioClip ASVALReloadAudio;
	public AudioClip NoAmmoAudio;
	public float time;
	public Animation ASVALShotAnimation;
	public Animation ASVALReloadAnimation;
	public Animation ASVALEmptyAnimation;
	public ParticleSystem ASVALFireParticle;
	public float timeToReload;
	public GameObject bullet;
	public Transform barrel;
	public bool canReload = true;
	public bool canAim = true;
	public bool isEmpty;
	public Animation ASVALAimInAnimation;
	public Animation ASVALAimOutAnimation;
	
	public TextMesh ASVALBullets;
	
	public int ASVALAmmo  = 20; 

	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		mouseDeltaPosition = Cam.GetHitPoint () - mouseLastPosition;
		
		if (Cam.OnCursorStay("GunFireButton") && Input.GetMouseButton(0) && ASVALAmmo>0 && canShot && canReload) {
			audio.PlayOneShot(ASVALShotAudio);
			animation.Play ("ASVALShotAnimation"); 
			ASVALAmmo--;
			ASVALFireParticle.Emit(1);
			 
			
			canShot = false;  
			animation.Play ("ASVALRecoilAnimation");
			Instantiate(bullet, barrel.position, barrel.rotation);
			
		}
	
		
		// Aim state flips once per click; the else-if keeps the next branch from undoing this one
		// in the same frame.
		if (Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && canAim) {
			
			animation.Play ("ASVALAimInAnimation");
			canAim = false;
			Debug.Log("mirou");
		}
		else if (Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && !canAim) {

			animation.Play ("ASVALAimOutAnimation");
			canAim = true;
		}
		
		
		
		if(!canShot ){ //TEMPORIZADOR PARA DISPARO DA ARMA
			// With fireRate 0.15 and doubled time, at 60 fps 5 frames add about 0.167, so shots
			// come about 0.08 s apart.
			time+= Time.deltaTime * 2;
			if(time > fireRate ){
				
				canShot = true;
				time = 0;
				
			}
		}
		
		
		
		
		if (Cam.OnCursorStay("GunFireButton") && Input.GetMouseButtonDown(0) && ASVALAmmo <1) {
			audio.PlayOneShot(NoAmmoAudio);
			
			
		}
		// isEmpty still holds last frame's state here, so the empty animation starts only on the
		// frame the count first drops below 1.
		if (ASVALAmmo <1 && !isEmpty) {
			animation.Play ("ASVALEmptyAnimation");
			
		}
		isEmpty = ASVALAmmo <1;
		
		
		
		
		if (Cam.OnCursorStay("GunReloadButton") && Input.GetMouseButtonDown(0) && canReload && ASVALAmmo <21) {
			canReload = false;
			
			audio.PlayOneShot(ASVALReloadAudio);
			animation.Play ("ASVALReloadAnimation"); 
			
			
		}
		
		
		
		
		if(!canReload ){ //TEMPORIZADOR PARA RECARREGAR
			timeToReload+= Time.deltaTime * 2;
			if(timeToReload > toReload ){
				
				canReload = true;
				timeToReload = 0;
				
				if(ASVALAmmo<1){
					ASVALAmmo =20;
				}
				else{
					ASVALAmmo =21;
					
				}
				
				
				
				
			}
		}
		
		
		
		ASVALBullets.text = ASVALAmmo.ToString();
		
		mouseLastPosition = Cam.GetHitPoint ();
		Cam.RefreshHit();
		
	}
}
