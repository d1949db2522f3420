/*
 * Runs a fully automatic weapon with a slower shot timer than the other automatics. Held fire is
 * paced by canShot. The shot timer stops while the magazine is empty, and a reload click starts a
 * lockout after which the count is refilled. SCARHBullets shows the count every frame.
 */
using UnityEngine;

public class SCARHBehaviour : MonoBehaviour {
	
	public MouseAction Cam;
	private Vector3 mouseLastPosition;
	private Vector3 mouseDeltaPosition;
	
	public AudioClip SCARHShotAudio;
	public AudioClip SCARHReloadAudio;
	public AudioClip NoAmmoAudio;
	
	public Animation SCARHShotAnimation;
	public Animation SCARHReloadAnimation;
	public Animation SCARHEmptyAnimation;
	
	public ParticleSystem SCARHFireParticle;
	
	public int SCARHAmmo = 20;
	public TextMesh SCARHBullets;
	
	public bool canShot = true;
	
	public float timeToShot;
	
	public float timeToReload;
	public bool canReload = true;
	
	public float fireRate = 0.27f;
	public float toReload = 1.3f;
	
	public GameObject bullet;
	public Transform barrel;
	
	public bool canAim = true;
	public bool isEmpty;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		mouseDeltaPosition = Cam.GetHitPoint() - mouseLastPosition;
		
		if(Cam.OnCursorStay("GunFireButton") && Input.GetMouseButton(0) && SCARHAmmo > 0 && canShot && canReload)
		{
			audio.PlayOneShot(SCARHShotAudio);
			animation.Play("SCARHShotAnimation");
			animation.Play("SCARHRecoilAnimation");
			SCARHAmmo--;
			SCARHFireParticle.Emit(1);
			canShot = false;
			Instantiate(bullet, barrel.position, barrel.rotation);
		}
		
		if(Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && canAim)
		{
			animation.Play("SCARHAimInAnimation");
			canAim = false;
			Debug.Log("mirou");
		}
		else if(Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && !canAim)
		{
			animation.Play("SCARHAimOutAnimation");
			canAim = true;
		}
		
		// The shot timer freezes at 0 rounds, leaving canShot false, and it resumes once the
		// reload refills the count. With fireRate 0.27 at 60 fps, the sum first exceeds 0.27 on
		// the ninth frame, about 6.7 shots per second.
		if(!canShot && SCARHAmmo > 0)
		{
			timeToShot += Time.deltaTime * 2;
			
			if(timeToShot > fireRate)
			{
				canShot = true;
				timeToShot = 0;
			}
		}
		
		if(Cam.OnCursorStay("GunFireButton") && Input.GetMouseButtonDown(0) && SCARHAmmo < 1)
		{
			audio.PlayOneShot(NoAmmoAudio);
		}
		
		// The empty animation plays once per emptying, because isEmpty is only set after this
		// test.
		if(SCARHAmmo < 1 && !isEmpty)
		{
			animation.Play("SCARHEmptyAnimation");
		}
		isEmpty = SCARHAmmo < 1;
		
		// This starts a 1.3 / 2 = 0.65 s lockout, during which firing is refused, and the rounds
		// are added when the lockout ends.
		if(Cam.OnCursorStay("GunReloadButton") && Input.GetMouseButtonDown(0) && canReload && SCARHAmmo < 21)
		{
			canReload = false;
			audio.PlayOneShot(SCARHReloadAudio);
			animation.Play("SCARHReloadAnimation");
		}
		
		if(!canReload)
		{
			timeToReload += Time.deltaTime * 2;
			
			if(timeToReload > toReload)
			{
				canReload = true;
				timeToReload = 0;
				// An empty magazine refills to 20 and a partial one to 21. Since 21 fails the
				// reload test, a full magazine cannot be reloaded.
				if(SCARHAmmo < 1)
				{
					SCARHAmmo = 20;
				}
				else
				{
					SCARHAmmo = 21;
				}
			}
		}
		
		SCARHBullets.text = SCARHAmmo.ToString();
		
		 mouseLastPosition = Cam.GetHitPoint();
		 Cam.RefreshHit();
	}
}
