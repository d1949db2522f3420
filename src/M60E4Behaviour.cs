/*
 * Runs the gun from mouse button 0 pressed while Cam.OnCursorStay holds for the fire, aim or
 * reload button name, starting with 100 rounds. Holding fire shoots automatically, aim toggles,
 * and reload refills after a long countdown. Fire is blocked while reloading, and the round count
 * is written to a TextMesh at the end of each Update.
 */
using UnityEngine;

public class M60E4Behaviour : MonoBehaviour {
	public MouseAction Cam;
	public bool canShot=true;
	public float fireRate= 0.17f;
	public float toReload = 12f;
	Vector3 mouseLastPosition;
	Vector3 mouseDeltaPosition;
	public AudioClip M60E4ShotAudio;
	public AudioClip M60E4ReloadAudio;
	public AudioClip NoAmmoAudio;
	public float time;
	public Animation M60E4ShotAnimation;
	public Animation M60E4ReloadAnimation;
	public Animation M60E4EmptyAnimation;
	public ParticleSystem M60E4FireParticle;
	public float timeToReload;
	public GameObject bullet;
	public Transform barrel;
	public bool canReload = true;
	public bool canAim = true;
	
	public TextMesh M60E4Bullets;
	
	public int M60E4Ammo  = 100; 

	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		mouseDeltaPosition = Cam.GetHitPoint () - mouseLastPosition;
		
		// Each held frame can fire once canShot is back; the shot and recoil clips are both
		// started in the same frame.
		if (Cam.OnCursorStay("GunFireButton") && Input.GetMouseButton(0) && M60E4Ammo>0 && canShot && canReload) {
			audio.PlayOneShot(M60E4ShotAudio);
			animation.Play ("M60E4ShotAnimation"); 
			animation.Play ("M60E4RecoilAnimation");

			M60E4Ammo--;
			M60E4FireParticle.Emit(1);
			 
			
			canShot = false; 
			Instantiate(bullet, barrel.position, barrel.rotation);
			
		}
	
		
		if (Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && canAim) {
			
			animation.Play ("M60E4AimInAnimation");
			canAim = false;
			Debug.Log("mirou");
		}
		else if (Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && !canAim) {

			animation.Play ("M60E4AimOutAnimation");
			canAim = true;
		}
		
		
		
		if(!canShot ){ //TEMPORIZADOR PARA DISPARO DA ARMA
			// fireRate 0.17 with doubled time: at 60 fps 6 frames add about 0.2, giving about 0.1
			// s per shot.
			time+= Time.deltaTime * 2;
			if(time > fireRate ){
				
				canShot = true;
				time = 0;
				
			}
		}
		
		
		
		
		// This also needs canReload, so the empty click stays silent during the reload countdown.
		if (Cam.OnCursorStay("GunFireButton") && Input.GetMouseButtonDown(0) && M60E4Ammo <1 && canReload) {
			audio.PlayOneShot(NoAmmoAudio);
			
			
		}
		
		
		
		
		if (Cam.OnCursorStay("GunReloadButton") && Input.GetMouseButtonDown(0) && canReload && M60E4Ammo <101) {
			canReload = false;
			
			audio.PlayOneShot(M60E4ReloadAudio);
			animation.Play ("M60E4ReloadAnimation"); 
			
			
		}
		
		
		
		
		if(!canReload ){ //TEMPORIZADOR PARA RECARREGAR
			timeToReload+= Time.deltaTime * 2;
			// toReload 12 with doubled time ends after about 6 s; 0 rounds then become 100, and
			// any other count becomes 101.
			if(timeToReload > toReload ){
				
				canReload = true;
				timeToReload = 0;
				
				if(M60E4Ammo<1){
					M60E4Ammo =100;
				}
				else{
					M60E4Ammo =101;
					
				}
				
				
				
				
			}
		}
		
		
		
		M60E4Bullets.text = M60E4Ammo.ToString();
		
		mouseLastPosition = Cam.GetHitPoint ();
		Cam.RefreshHit();
	}
}
