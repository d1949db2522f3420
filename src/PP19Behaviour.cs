/*
 * Runs a fully automatic weapon. A held click fires whenever canShot is true, and a shot timer
 * re-arms canShot after each round. A reload click starts a lockout that blocks firing, and the
 * new count is applied only when the lockout ends. Aiming toggles with each click on the aim
 * button, and PP19Bullets shows the count every frame.
 */
using UnityEngine;

public class PP19Behaviour : MonoBehaviour {
	
	public MouseAction Cam;
	private Vector3 mouseLastPosition;
	private Vector3 mouseDeltaPosition;
	
	public AudioClip PP19ShotAudio;
	public AudioClip PP19ReloadAudio;
	public AudioClip NoAmmoAudio;
	
	public Animation PP19ShotAnimation;
	public Animation PP19ReloadAnimation;
	public Animation PP19EmptyAnimation;
	
	public ParticleSystem PP19FireParticle;
	
	public Animation PP19AimInAnimation;
	public Animation PP19AimOutAnimation;
	
	public int PP19Ammo = 55;
	public TextMesh PP19Bullets;
	
	public float time;
	public bool canShot = true;
	public float fireRate = 0.15f;
	public float toReload = 2.4f;
	public float timeToReload;
	public bool canReload = true;
	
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
		
		// The held-button test repeats every frame, so the pace of fire comes only from the
		// canShot timer below.
		if(Cam.OnCursorStay("GunFireButton") && Input.GetMouseButton(0) && PP19Ammo > 0 && canShot && canReload)
		{
			audio.PlayOneShot(PP19ShotAudio);
			animation.Play("PP19ShotAnimation");
			PP19Ammo--;
			PP19FireParticle.Emit(1);
			canShot = false;
			animation.Play("PP19RecoilAnimation");
			Instantiate(bullet, barrel.position, barrel.rotation);
		}
		
		if(Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && canAim)
		{
			animation.Play("PP19AimInAnimation");
			canAim = false;
			Debug.Log("mirou");
		}
		else if(Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && !canAim)
		{
			animation.Play("PP19AimOutAnimation");
			canAim = true;
		}
		
		if(!canShot)
		{
			// With fireRate 0.15 at 60 fps, the sums run 0.033, 0.067, 0.1, 0.133 and 0.167, so a
			// shot comes every fifth frame, about 12 per second.
			time += Time.deltaTime * 2;
			
			if(time > fireRate)
			{
				canShot = true;
				time = 0;
			}
		}
		
		if(Cam.OnCursorStay("GunFireButton") && Input.GetMouseButtonDown(0) && PP19Ammo < 1)
		{
			audio.PlayOneShot(NoAmmoAudio);
		}
		
		// isEmpty is set just after this test, so the empty animation starts only on the frame the
		// count first hits 0.
		if(PP19Ammo < 1 && !isEmpty)
		{
			animation.Play("PP19EmptyAnimation");
		}
		isEmpty = PP19Ammo < 1;
		
		// A reload is allowed below 55 rounds. It plays the sound and animation at once, but the
		// count changes only when timeToReload passes toReload, after 1.2 s of real time.
		if(Cam.OnCursorStay("GunReloadButton") && Input.GetMouseButtonDown(0) && canReload && PP19Ammo < 55)
		{
			canReload = false;
			audio.PlayOneShot(PP19ReloadAudio);
			animation.Play("PP19ReloadAnimation");
		}
		
		if(!canReload)
		{
			timeToReload += Time.deltaTime * 2;
			
			if(timeToReload > toReload)
			{
				canReload = true;
				timeToReload = 0;
				// An empty magazine gets 54, and any other count gets 55. So 55 is the top, and it
				// fails the reload test above.
				if(PP19Ammo < 1)
				{
					PP19Ammo = 54;
				}
				else
				{
					PP19Ammo = 55;
				}
			}
		}
		
		PP19Bullets.text = PP19Ammo.ToString();
		
		 mouseLastPosition = Cam.GetHitPoint();
		 Cam.RefreshHit();
	}
}
