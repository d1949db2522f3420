/*
 * Runs one on-screen weapon from clicks on named buttons that Cam reports under the cursor.
 * Holding fire shoots while ammo lasts, the aim button toggles in and out, and the reload button
 * refills the magazine after a delay. Two frame timers (fire rate and reload) turn canShot and
 * canReload back on. Each frame reads Cam's hit point before calling Cam.RefreshHit.
 */
using UnityEngine;

public class A91Behaviour : MonoBehaviour {

	public MouseAction Cam;
	private Vector3 mouseLastPosition;
	private Vector3 mouseDeltaPosition;
	
	public AudioClip A91ShotAudio;
	public AudioClip A91ReloadAudio;
	public AudioClip NoAmmoAudio;
	
	public Animation A91ShotAnimation;
	public Animation A91ReloadAnimation;
	public Animation A91EmptyAnimation;
	
	public ParticleSystem A91FireParticle;
	public Animation A91AimInAnimation;
	
	public TextMesh A91Bullets;
	
	/// <summary>
	/// The starting value is 31, and reload refills to 31 unless the magazine was empty.
	/// </summary>
	public int A91Ammo = 31;
	
	public bool canShot = true;
	
	public float fireRate = 0.14f;
	public float time = 0.0f;
	
	public GameObject bullet;
	public Transform barrel;
	
	public float toReload = 1.2f;
	public float timeToReload = 0;
	
	public bool canReload = true;
	public bool canAim = true;

	// Use this for initialization
	void Start () {
		canAim = true;
	}
	
	// Update is called once per frame
	void Update () {

		mouseDeltaPosition = Cam.GetHitPoint() - mouseLastPosition;
		
		
		// GetMouseButton is true for every frame the button is held, which gives automatic fire.
		// Including canReload keeps the gun from firing during a reload.
		if(Cam.OnCursorStay("GunFireButton")&& Input.GetMouseButton(0) && A91Ammo > 0 && canShot && canReload){
			
			audio.PlayOneShot(A91ShotAudio);
			animation.Play("A91ShotAnimation");
			animation.Play("A91RecoilAnimation");
			A91Ammo--;
			A91FireParticle.Emit(1);
			canShot = false;
			
			Instantiate(bullet,barrel.position,barrel.rotation);
			
		}
		
		if(Cam.OnCursorStay("GunAimButton")&& Input.GetMouseButtonDown(0) && canAim){
			
			animation.Play("A91AimInAnimation");
			canAim = false;
			Debug.Log("mirou");
			
		} else if(Cam.OnCursorStay("GunAimButton")&& Input.GetMouseButtonDown(0) && !canAim){
			
			animation.Play("A91AimOutAnimation");
			canAim = true;
			
		}
		
		if(!canShot){
			
			// The timer runs at twice real time, so a fireRate of 0.14 allows a shot about every
			// 0.07 s.
			time += Time.deltaTime * 2;
			
			if(time > fireRate){
				
				canShot = true;
				time = 0;
				
			}
			
		} 
		
		// GetMouseButtonDown plays the empty sound once per click, not once per frame held.
		if(Cam.OnCursorStay("GunFireButton")&& Input.GetMouseButtonDown(0) && A91Ammo < 1){
			
			audio.PlayOneShot(NoAmmoAudio);
			
		}
		
		if(Cam.OnCursorStay("GunReloadButton")&& Input.GetMouseButtonDown(0) && 
		   canReload && A91Ammo < 31){
			
			canReload = false;
			audio.PlayOneShot(A91ReloadAudio);
			animation.Play("A91ReloadAnimation");
			
		}
		
		if(!canReload){
			
			// Reload also runs at double speed: a toReload of 1.2 ends after about 0.6 s.
			timeToReload += Time.deltaTime * 2;
			
			if(timeToReload > toReload){
				
				canReload = true;
				timeToReload = 0;
				
				// An empty magazine refills to 30; a partly used one refills to 31.
				if(A91Ammo < 1){
					
					A91Ammo = 30;
					
				} else {
					
					A91Ammo = 31;
				}
			}
		}
		
		A91Bullets.text = A91Ammo.ToString();

		mouseLastPosition = Cam.GetHitPoint();
		Cam.RefreshHit();
	
	}
}
