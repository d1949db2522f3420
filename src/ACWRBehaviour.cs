/*
 * Runs one on-screen weapon from clicks on named buttons that Cam reports under the cursor. It
 * fires automatically while the fire button is held, toggles aiming, and reloads after a timed
 * delay. It keeps the same per-frame timers and flags as the A91 script, with a 26/27 round
 * magazine and a slower fire rate.
 */
using UnityEngine;

public class ACWRBehaviour : MonoBehaviour {


	public MouseAction Cam;
	private Vector3 mouseLastPosition;
	private Vector3 mouseDeltaPosition;
	
	public AudioClip ACWRShotAudio;
	public AudioClip ACWRReloadAudio;
	public AudioClip NoAmmoAudio;
	
	public Animation ACWRShotAnimation;
	public Animation ACWRReloadAnimation;
	public Animation ACWREmptyAnimation;
	
	public ParticleSystem ACWRFireParticle;
	public Animation ACWRAimInAnimation;
	
	public TextMesh ACWRBullets;
	
	/// <summary>
	/// The starting load is 26. The reload button only works below 27.
	/// </summary>
	public int ACWRAmmo = 26;
	
	public bool canShot = true;
	
	public float fireRate = 0.165f;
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
		
		
		// The held-button check gives automatic fire. The canReload check blocks shots while a
		// reload runs.
		if(Cam.OnCursorStay("GunFireButton")&& Input.GetMouseButton(0) && ACWRAmmo > 0 && canShot && canReload){
			
			audio.PlayOneShot(ACWRShotAudio);
			animation.Play("ACWRShotAnimation");
			ACWRAmmo--;
			ACWRFireParticle.Emit(1);
			canShot = false;

			animation.Play("ACWRRecoilAnimation");
			Instantiate(bullet,barrel.position,barrel.rotation);
			
		}
		
		if(Cam.OnCursorStay("GunAimButton")&& Input.GetMouseButtonDown(0) && canAim){
			
			animation.Play("ACWRAimInAnimation");
			canAim = false;
			Debug.Log("mirou");
			
		} else if(Cam.OnCursorStay("GunAimButton")&& Input.GetMouseButtonDown(0) && !canAim){
			
			animation.Play("ACWRAimOutAnimation");
			canAim = true;
			
		}
		
		if(!canShot){
			
			// At double speed, the 0.165 fireRate gives about 0.0825 s between shots.
			time += Time.deltaTime * 2;
			
			if(time > fireRate){
				
				canShot = true;
				time = 0;
				
			}
			
		} 
		
		if(Cam.OnCursorStay("GunFireButton")&& Input.GetMouseButtonDown(0) && ACWRAmmo < 1){
			
			audio.PlayOneShot(NoAmmoAudio);
			
		}
		
		// The limit is 27, not 26, so a full 26-round magazine can still top up to 27.
		if(Cam.OnCursorStay("GunReloadButton")&& Input.GetMouseButtonDown(0) 
		   && canReload && ACWRAmmo < 27){
			
			canReload = false;
			audio.PlayOneShot(ACWRReloadAudio);
			animation.Play("ACWRReloadAnimation");
			
		}
		
		if(!canReload){
			
			// A toReload of 1.2 at double speed takes about 0.6 s of real time. Firing stays
			// blocked until then.
			timeToReload += Time.deltaTime * 2;
			
			if(timeToReload > toReload){
				
				canReload = true;
				timeToReload = 0;
				
				// Empty refills to 26; anything left in the magazine refills to 27.
				if(ACWRAmmo < 1){
					
					ACWRAmmo = 26;
					
				} else {
					
					ACWRAmmo = 27;
				}
			}
		}
		
		ACWRBullets.text = ACWRAmmo.ToString();

		mouseLastPosition = Cam.GetHitPoint();
		Cam.RefreshHit();
	
	}
}
