/*
 * Runs the gun from mouse button 0 pressed while Cam.OnCursorStay holds for the fire, aim or
 * reload button name, with a 30-round magazine. Holding fire shoots automatically, aim toggles,
 * and reload refills after a countdown. The cooldown runs before the fire check, so a shot can
 * leave on the same frame canShot is restored. An empty click only plays a sound, with no empty
 * animation.
 */
using UnityEngine;

public class M16Behaviour : MonoBehaviour {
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
	public Animation M16ShotAnimation;
	public Animation M16ReloadAnimation;
	public Animation M16EmptyAnimation;
	public ParticleSystem M16FireParticle;
	public float timeToReload;
	public GameObject bullet;
	public Transform barrel;
	public bool canReload = true;
	public bool canAim = true;
	
	public TextMesh M4A1Bullets;
	
	public int M4A1Ammo  = 30; 

	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		mouseDeltaPosition = Cam.GetHitPoint () - mouseLastPosition;

		

		if(!canShot ){ //TEMPORIZADOR PARA DISPARO DA ARMA
			// At 60 fps, 6 frames of doubled time pass fireRate 0.18, so held fire repeats about
			// every 0.1 s.
			time+= Time.deltaTime * 2;
			if(time > fireRate ){
				
				canShot = true;
				time = 0;
				
			}
		}
		
		
		
		
		if (Cam.OnCursorStay("GunFireButton") && Input.GetMouseButton(0) && M4A1Ammo>0 && canShot && canReload) {
			audio.PlayOneShot(M4A1ShotAudio);
			animation.Play ("M16ShotAnimation"); 
			M4A1Ammo--;
			M16FireParticle.Emit(1);
			 
			
			canShot = false;  
			animation.Play ("M16RecoilAnimation");
			Instantiate(bullet, barrel.position, barrel.rotation);
			
		}
	
		
		if (Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && canAim) {
			
			
			animation.Play ("M16AimInAnimation");
			canAim = false;
			Debug.Log("mirou");
		}
		else if (Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && !canAim) {

		
			animation.Play ("M16AimOutAnimation");
			canAim = true;
		}
		
	
		// Plays once per press while the magazine is empty.
		if (Cam.OnCursorStay("GunFireButton") && Input.GetMouseButtonDown(0) && M4A1Ammo <1) {
			audio.PlayOneShot(NoAmmoAudio);
			
			
		}
	
		
		
		
		if (Cam.OnCursorStay("GunReloadButton") && Input.GetMouseButtonDown(0) && canReload && M4A1Ammo <31) {
			canReload = false;
			
			audio.PlayOneShot(M4A1ReloadAudio);
			animation.Play ("M16ReloadAnimation"); 
			
			
		}
		
		
		
		
		// While this counts, the false canReload blocks firing; after toReload 1.1 doubled, about
		// 0.55 s, the count becomes 30 from empty or 31 otherwise.
		if(!canReload ){ //TEMPORIZADOR PARA RECARREGAR
			timeToReload+= Time.deltaTime * 2;
			if(timeToReload > toReload ){
				
				canReload = true;
				timeToReload = 0;
				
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
