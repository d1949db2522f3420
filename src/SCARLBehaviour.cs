/*
 * Runs a weapon fired by holding the button, with a long pause between shots. A shot timer re-arms
 * canShot, and a reload click starts a lockout after which the count is refilled. Unlike the other
 * weapons here, it plays no empty sound and no empty animation. SCARLBullets shows the count every
 * frame.
 */
using UnityEngine;

public class SCARLBehaviour : MonoBehaviour {
	
	public MouseAction Cam;
	private Vector3 mouseLastPosition;
	private Vector3 mouseDeltaPosition;
	
	public AudioClip SCARLShotAudio;
	public AudioClip SCARLReloadAudio;
	public AudioClip NoAmmoAudio;
	
	public Animation SCARLShotAnimation;
	public Animation SCARLReloadAnimation;
	public Animation SCARLEmptyAnimation;
	
	public Animation SCARLAimInAnimation;
	public Animation SCARLAimOutAnimation;
	
	public ParticleSystem SCARLFireParticle;
	
	/// <summary>
	/// It starts at 31, and the reload test below needs fewer than 31 rounds, so a reload is
	/// refused until one shot has been fired.
	/// </summary>
	public int SCARLAmmo = 31;
	public TextMesh SCARLBullets;
	
	public bool canShot = true;
	
	public float timeToShot;
	
	public float timeToReload;
	public bool canReload = true;
	
	public float fireRate = 2.7f;
	public float toReload = 3.3f;
	
	public GameObject bullet;
	public Transform barrel;
	
	public bool canAim = true;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		mouseDeltaPosition = Cam.GetHitPoint() - mouseLastPosition;
		
		if(Cam.OnCursorStay("GunFireButton") && Input.GetMouseButton(0) && SCARLAmmo > 0 && canShot && canReload)
		{
			animation.Play("SCARLShotAnimation");
			audio.PlayOneShot(SCARLShotAudio);
			animation.Play("SCARLRecoilAnimation");
			SCARLAmmo--;
			SCARLFireParticle.Emit(1);
			canShot = false;
			Instantiate(bullet, barrel.position, barrel.rotation);
		}
		
		if(Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && canAim)
		{
			animation.Play("SCARLAimInAnimation");
			canAim = false;
			Debug.Log("mirou");
		}
		else if(Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && !canAim)
		{
			animation.Play("SCARLAimOutAnimation");
			canAim = true;
		}
		
		// The timer pauses at 0 rounds until a reload refills the count. fireRate 2.7 at double
		// speed gives one shot every 1.35 s of real time, even with the button held.
		if(!canShot && SCARLAmmo > 0)
		{
			timeToShot += Time.deltaTime * 2;
			
			if(timeToShot > fireRate)
			{
				canShot = true;
				timeToShot = 0;
			}
		}
		
		if(Cam.OnCursorStay("GunReloadButton") && Input.GetMouseButtonDown(0) && canReload && SCARLAmmo < 31)
		{
			canReload = false;
			audio.PlayOneShot(SCARLReloadAudio);
			animation.Play("SCARLReloadAnimation");
		}
		
		if(!canReload)
		{
			// toReload 3.3 at double speed makes the lockout last 1.65 s, and firing is blocked
			// for that time.
			timeToReload += Time.deltaTime * 2;
			
			if(timeToReload > toReload)
			{
				canReload = true;
				timeToReload = 0;
				// An empty magazine gets 30 and a partial one gets 31, the starting count.
				if(SCARLAmmo < 1)
				{
					SCARLAmmo = 30;
				}
				else
				{
					SCARLAmmo = 31;
				}
			}
		}
		
		SCARLBullets.text = SCARLAmmo.ToString();
		
		 mouseLastPosition = Cam.GetHitPoint();
		 Cam.RefreshHit();
	}
}
