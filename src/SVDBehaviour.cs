/*
 * Runs a semi-automatic weapon. Each click fires one round with no shot timer, as long as no
 * reload lockout is running. A reload click sets the count at once and blocks firing until a timer
 * ends. SVDBullets shows the count every frame.
 */
using UnityEngine;

public class SVDBehaviour : MonoBehaviour {
	
	public MouseAction Cam;
	private Vector3 mouseLastPosition;
	private Vector3 mouseDeltaPosition;
	
	public AudioClip SVDShotAudio;
	public AudioClip SVDReloadAudio;
	public AudioClip NoAmmoAudio;
	
	public Animation SVDShotAnimation;
	public Animation SVDReloadAnimation;
	public Animation SVDEmptyAnimation;
	
	public ParticleSystem SVDFireParticle;
	
	public int SVDAmmo = 11;
	public TextMesh SVDBullets;
	
	public bool canShot = true;
	
	public float timeToReload;
	public bool canReload = true;
	public float toReload = 3f;
	
	public GameObject bullet;
	public Transform barrel;
	
	public bool canAim = true;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		mouseDeltaPosition = Cam.GetHitPoint() - mouseLastPosition;
		
		// There is no cooldown between shots. Each click fires while rounds remain and canReload
		// is true.
		if(Cam.OnCursorStay("GunFireButton") && Input.GetMouseButtonDown(0) && SVDAmmo > 0 && canShot && canReload)
		{
			audio.PlayOneShot(SVDShotAudio);
			animation.Play("SVDShotAnimation");
			SVDAmmo--;
			SVDFireParticle.Emit(1);
			animation.Play("SVDRecoilAnimation");
			Instantiate(bullet, barrel.position, barrel.rotation);
		}
		
		if(Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && canAim)
		{
			animation.Play("SVDAimInAnimation");
			canAim = false;
			Debug.Log("mirou");
		}
		else if(Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && !canAim)
		{
			animation.Play("SVDAimOutAnimation");
			canAim = true;
		}
		
		if(Cam.OnCursorStay("GunFireButton") && Input.GetMouseButtonDown(0) && SVDAmmo < 1)
		{
			audio.PlayOneShot(NoAmmoAudio);
		}
		
		// A reload with any rounds left sets 11, even when the count is already 11. This block
		// runs first and lifts the count above 0, so the empty case below is skipped on that
		// click.
		if(Cam.OnCursorStay("GunReloadButton") && Input.GetMouseButtonDown(0) && SVDAmmo > 0 && canReload && SVDAmmo < 16)
		{
			canShot = false;
			canReload = false;
			audio.PlayOneShot(SVDReloadAudio);
			animation.Play("SVDReloadAnimation");
			SVDAmmo = 11;
		}
		// An empty magazine gets 10, one fewer than a partial reload.
		if(Cam.OnCursorStay("GunReloadButton") && Input.GetMouseButtonDown(0) && SVDAmmo < 1 && canReload && SVDAmmo < 16)
		{
			canReload = false;
			canShot = false;
			audio.PlayOneShot(SVDReloadAudio);
			animation.Play("SVDReloadAnimation");
			SVDAmmo = 10;
		}
		
		if(!canReload)
		{
			// toReload 3 at double speed makes a 1.5 s lockout, with both flags restored together
			// when it ends.
			timeToReload += Time.deltaTime * 2;
			
			if(timeToReload > toReload)
			{
				canReload = true;
				canShot = true;
				timeToReload = 0;
			}
		}
		
		SVDBullets.text = SVDAmmo.ToString();

		
		 mouseLastPosition = Cam.GetHitPoint();
		 Cam.RefreshHit();
	}
}
