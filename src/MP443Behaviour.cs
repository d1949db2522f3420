/*
 * Runs a semi-automatic weapon from clicks. Each frame, Update checks Cam.OnCursorStay for the
 * fire, aim and reload buttons and reacts to a fresh left click. There is no fire-rate timer, so
 * the weapon fires one shot per click. A reload sets the round count at once and clears canShot
 * and canReload, and a timer restores both flags. MP443Bullets shows the count every frame.
 */
using UnityEngine;

public class MP443Behaviour : MonoBehaviour {
	
	public MouseAction Cam;
	private Vector3 mouseLastPosition;
	private Vector3 mouseDeltaPosition;
	
	public AudioClip MP443ShotAudio;
	public AudioClip MP443ReloadAudio;
	public AudioClip NoAmmoAudio;
	
	public Animation MP443ShotAnimation;
	public Animation MP443ReloadAnimation;
	public Animation MP443EmptyAnimation;
	
	public ParticleSystem MP443FireParticle;
	
	public int MP443Ammo = 15;
	public TextMesh MP443Bullets;
	
	public bool canShot = true;
	
	public float timeToReload;
	public bool canReload = true;
	public float toReload = 0.8f;
	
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
		
		// GetMouseButtonDown is true only on the frame of the press, so holding the button never
		// repeats a shot. Requiring canReload keeps the weapon from firing while a reload lockout
		// runs.
		if(Cam.OnCursorStay("GunFireButton") && Input.GetMouseButtonDown(0) && MP443Ammo > 0 && canShot && canReload)
		{
			audio.PlayOneShot(MP443ShotAudio);
			animation.Play("MP443ShotAnimation");
			MP443Ammo--;
			MP443FireParticle.Emit(1);
			animation.Play("MP443RecoilAnimation");
			Instantiate(bullet, barrel.position, barrel.rotation);
		}
		
		if(Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && canAim)
		{
			animation.Play("MP443AimInAnimation");
			canAim = false;
			Debug.Log("mirou");
		}
		else if(Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && !canAim)
		{
			animation.Play("MP443AimOutAnimation");
			canAim = true;
		}
		
		if(Cam.OnCursorStay("GunFireButton") && Input.GetMouseButtonDown(0) && MP443Ammo < 1)
		{
			audio.PlayOneShot(NoAmmoAudio);
		}
		
		// isEmpty is updated only after this test, so the empty animation plays once, on the first
		// frame the count reaches 0, and not on later frames.
		if(MP443Ammo < 1 && !isEmpty)
		{
			animation.Play("MP443EmptyAnimation");
		}
		isEmpty = MP443Ammo < 1;
		
		// A reload with rounds left gives 16, one more than an empty reload. This block runs first
		// and sets 16, so the empty-reload block below cannot also run on the same click.
		if(Cam.OnCursorStay("GunReloadButton") && Input.GetMouseButtonDown(0) && MP443Ammo > 0 && canReload && MP443Ammo < 16)
		{
			canShot = false;
			canReload = false;
			audio.PlayOneShot(MP443ReloadAudio);
			animation.Play("MP443Reload1Animation");
			MP443Ammo = 16;
		}
		if(Cam.OnCursorStay("GunReloadButton") && Input.GetMouseButtonDown(0) && MP443Ammo < 1 && canReload && MP443Ammo < 16)
		{
			canReload = false;
			canShot = false;
			audio.PlayOneShot(MP443ReloadAudio);
			animation.Play("MP443ReloadAnimation");
			MP443Ammo = 15;
		}
		
		if(!canReload)
		{
			// The timer counts at double speed. With toReload 0.8 at 60 fps, each frame adds about
			// 0.033, so the lockout ends after 25 frames, about 0.42 s.
			timeToReload += Time.deltaTime * 2;
			
			if(timeToReload > toReload)
			{
				canReload = true;
				canShot = true;
				timeToReload = 0;
			}
		}
		
		MP443Bullets.text = MP443Ammo.ToString();
		
		 // The hit point is stored before Cam.RefreshHit runs, so the next frame's delta is
		 // measured from this frame's value.
		 mouseLastPosition = Cam.GetHitPoint();
		 Cam.RefreshHit();
	}
}
