/*
 * Runs the gun from mouse button 0 pressed while Cam.OnCursorStay holds for the fire, aim or
 * reload button name, with a 30-round magazine. Holding fire shoots automatically, aim toggles,
 * and reload refills after a countdown. Update goes through fire, aim, fire cooldown, empty click
 * and animation, reload, and the reload countdown, then shows the count on a TextMesh.
 */
using UnityEngine;

public class L85Behaviour : MonoBehaviour {
	public MouseAction Cam;
	public bool canShot=true;
	public float fireRate= 0.18f;
	public float toReload = 1.1f;
	Vector3 mouseLastPosition;
	Vector3 mouseDeltaPosition;
	public AudioClip L85ShotAudio;
	public AudioClip L85ReloadAudio;
	public AudioClip NoAmmoAudio;
	public float time;
	public Animation L85ShotAnimation;
	public Animation L85ReloadAnimation;
	public Animation L85EmptyAnimation;
	public ParticleSystem L85FireParticle;
	public float timeToReload;
	public GameObject bullet;
	public Transform barrel;
	public bool canReload = true;
	public bool canAim = true;
	public bool isEmpty;
	
	public TextMesh L85Bullets;
	
	public int L85Ammo  = 30; 

	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		mouseDeltaPosition = Cam.GetHitPoint () - mouseLastPosition;
		
		// Requiring canReload keeps the gun silent for the whole reload countdown.
		if (Cam.OnCursorStay("GunFireButton") && Input.GetMouseButton(0) && L85Ammo>0 && canShot && canReload) {
			audio.PlayOneShot(L85ShotAudio);
			animation.Play ("L85ShotAnimation"); 
			L85Ammo--;
			L85FireParticle.Emit(1);
			 
			
			canShot = false;  
			animation.Play ("L85RecoilAnimation");
			Instantiate(bullet, barrel.position, barrel.rotation);
			
		}
	
		
		if (Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && canAim) {
			
			animation.Play ("L85AimInAnimation");
			canAim = false;
			Debug.Log("mirou");
		}
		else if (Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && !canAim) {

			animation.Play ("L85AimOutAnimation");
			canAim = true;
		}
		
		
		
		if(!canShot ){ //TEMPORIZADOR PARA DISPARO DA ARMA
			// fireRate 0.18 with doubled time: at 60 fps 6 frames add about 0.2, so shots come
			// about 0.1 s apart.
			time+= Time.deltaTime * 2;
			if(time > fireRate ){
				
				canShot = true;
				time = 0;
				
			}
		}
		
		
		
		
		if (Cam.OnCursorStay("GunFireButton") && Input.GetMouseButtonDown(0) && L85Ammo <1) {
			audio.PlayOneShot(NoAmmoAudio);
			
			
		}
		if (L85Ammo <1 && !isEmpty) {
			animation.Play ("L85EmptyAnimation");
			
		}
		isEmpty = L85Ammo <1;
		
		
		
		
		// Allowed at up to 30 rounds; at 31 the click does nothing.
		if (Cam.OnCursorStay("GunReloadButton") && Input.GetMouseButtonDown(0) && canReload && L85Ammo <31) {
			canReload = false;
			
			audio.PlayOneShot(L85ReloadAudio);
			animation.Play ("L85ReloadAnimation"); 
			
			
		}
		
		
		
		
		if(!canReload ){ //TEMPORIZADOR PARA RECARREGAR
			timeToReload+= Time.deltaTime * 2;
			if(timeToReload > toReload ){
				
				canReload = true;
				timeToReload = 0;
				
				// Decided when toReload 1.1 (about 0.55 s doubled) runs out: 0 rounds become 30,
				// any other count 31.
				if(L85Ammo<1){
					L85Ammo =30;
				}
				else{
					L85Ammo =31;
					
				}
				
				
				
				
			}
		}
		
		
		
		L85Bullets.text = L85Ammo.ToString();
		
		mouseLastPosition = Cam.GetHitPoint ();
		Cam.RefreshHit();
		
	}
}
