/*
 * Runs a fully automatic weapon. Holding the left button over the fire button shoots whenever
 * canShot allows, and a timer turns canShot back on after each shot. A reload click only starts a
 * second timer, which blocks firing. The rounds are added when that timer ends, and P90Bullets
 * shows the count every frame.
 */
using UnityEngine;

public class P90Behaviour : MonoBehaviour {
	
	public MouseAction Cam;
	private Vector3 mouseLastPosition;
	private Vector3 mouseDeltaPosition;
	
	public AudioClip P90ShotAudio;
	public AudioClip P90ReloadAudio;
	public AudioClip NoAmmoAudio;
	
	public Animation P90ShotAnimation;
	public Animation P90ReloadAnimation;
	public Animation P90EmptyAnimation;
	
	public ParticleSystem P90FireParticle;
	
	public Animation P90AimInAnimation;
	public Animation P90AimOutAnimation;
	
	public int P90Ammo = 50;
	public TextMesh P90Bullets;
	
	public float time;
	public bool canShot = true;
	public float fireRate = 0.12f;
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
		
		// GetMouseButton is true on every frame the button is held, so canShot alone sets the rate
		// of fire.
		if(Cam.OnCursorStay("GunFireButton") && Input.GetMouseButton(0) && P90Ammo > 0 && canShot && canReload)
		{
			audio.PlayOneShot(P90ShotAudio);
			animation.Play("P90ShotAnimation");
			animation.Play("P90RecoilAnimation");
			P90Ammo--;
			P90FireParticle.Emit(1);
			canShot = false;
			Instantiate(bullet, barrel.position, barrel.rotation);
		}
		
		if(Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && canAim)
		{
			animation.Play("P90AimInAnimation");
			canAim = false;
			Debug.Log("mirou");
		}
		else if(Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && !canAim)
		{
			animation.Play("P90AimOutAnimation");
			canAim = true;
		}
		
		if(!canShot)
		{
			// The timer also advances on the frame of the shot. With fireRate 0.12 at 60 fps, the
			// sum first passes 0.12 on the fourth frame, giving one shot every four frames, about
			// 15 per second.
			time += Time.deltaTime * 2;
			
			if(time > fireRate)
			{
				canShot = true;
				time = 0;
			}
		}
		
		if(Cam.OnCursorStay("GunFireButton") && Input.GetMouseButtonDown(0) && P90Ammo < 1)
		{
			audio.PlayOneShot(NoAmmoAudio);
		}
		
		if(P90Ammo < 1 && !isEmpty)
		{
			animation.Play("P90EmptyAnimation");
		}
		isEmpty = P90Ammo < 1;
		
		// This only starts the lockout. canReload stays false for 2.4 / 2 = 1.2 s of real time,
		// and the fire test needs canReload, so firing is blocked meanwhile.
		if(Cam.OnCursorStay("GunReloadButton") && Input.GetMouseButtonDown(0) && canReload && P90Ammo < 51)
		{
			canReload = false;
			audio.PlayOneShot(P90ReloadAudio);
			animation.Play("P90ReloadAnimation");
		}
		
		if(!canReload)
		{
			timeToReload += Time.deltaTime * 2;
			
			if(timeToReload > toReload)
			{
				canReload = true;
				timeToReload = 0;
				// An empty magazine refills to 50, and a partly used one gets 51. A full 51 fails
				// the test above, so it cannot be reloaded again.
				if(P90Ammo < 1)
				{
					P90Ammo = 50;
				}
				else
				{
					P90Ammo = 51;
				}
			}
		}
		
		P90Bullets.text = P90Ammo.ToString();
		
		 mouseLastPosition = Cam.GetHitPoint();
		 Cam.RefreshHit();
	}
}
