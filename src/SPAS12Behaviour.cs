/*
 * Runs a pump weapon. Each click fires one shot, then canShot stays false for a short timer. Each
 * reload click adds a single shell at once, up to 8, with sound and animation and no delay.
 * SPAS12Bullets shows the count every frame.
 */
using UnityEngine;

public class SPAS12Behaviour : MonoBehaviour {
	
	public MouseAction Cam;
	private Vector3 mouseLastPosition;
	private Vector3 mouseDeltaPosition;
	
	public AudioClip SPAS12ShotAudio;
	public AudioClip SPAS12ReloadAudio;
	public AudioClip SPAS12PumpActionAudio;
	public AudioClip NoAmmoAudio;
	
	public Animation SPAS12ShotAnimation;
	public Animation SPAS12ReloadAnimation;
	public Animation SPAS12EmptyAnimation;
	
	public ParticleSystem SPAS12FireParticle;
	
	public Animation SPASRecoilAnimation;
	
	public int SPAS12Ammo = 8;
	public TextMesh SPAS12Bullets;
	
	public float timeToReload;
	public bool canShot = true;
	public bool canReload = true;
	public float timeToShot;
	public float toReload = 0.8f;
	public float toShot = 0.5f;
	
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
		
		// One shot per press, after which canShot is false until the timer below passes toShot.
		if(Cam.OnCursorStay("GunFireButton") && Input.GetMouseButtonDown(0) && SPAS12Ammo > 0 && canShot && canReload)
		{
			audio.PlayOneShot(SPAS12ShotAudio);
			animation.Play("SPAS12ShotAnimation");
			SPAS12Ammo--;
			SPAS12FireParticle.Emit(1);
			canShot = false;
			Instantiate(bullet, barrel.position, barrel.rotation);
			
			animation.Play("SPASRecoilAnimation");
		}
		
		if(Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && canAim)
		{
			animation.Play("SPAS12AimInAnimation");
			canAim = false;
			Debug.Log("mirou");
		}
		else if(Cam.OnCursorStay("GunAimButton") && Input.GetMouseButtonDown(0) && !canAim)
		{
			animation.Play("SPAS12AimOutAnimation");
			canAim = true;
		}
		
		if(Cam.OnCursorStay("GunFireButton") && Input.GetMouseButtonDown(0) && SPAS12Ammo < 1)
		{
			audio.PlayOneShot(NoAmmoAudio);
		}
		
		// isEmpty is set only after this test, so the empty animation plays only on the frame the
		// last shell is fired.
		if(SPAS12Ammo < 1 && !isEmpty)
		{
			animation.Play("SPAS12EmptyAnimation");
		}
		isEmpty = SPAS12Ammo < 1;
		
		// Each click loads one shell, and the shot timer does not block it. For example, from 6
		// shells two clicks reach 8, and a third click is refused by the test.
		if(Cam.OnCursorStay("GunReloadButton") && Input.GetMouseButtonDown(0) && canReload && SPAS12Ammo < 8)
		{
			SPAS12Ammo += 1;
			audio.PlayOneShot(SPAS12ReloadAudio);
			animation.Play("SPAS12ReloadAnimation");
		}
		
		if(!canShot)
		{
			// toShot 0.5 at double speed gives 0.25 s of real time. When it ends, both canShot and
			// canReload are set true.
			timeToShot += Time.deltaTime * 2;
			
			if(timeToShot > toShot)
			{
				canReload = true;
				canShot = true;
				timeToShot = 0;
			}
		}
		
		if(!canReload)
		{
			timeToReload += Time.deltaTime * 2;
			
			if(timeToReload > toReload)
			{
				canReload = true;
				canShot = true;
				timeToReload = 0;
			}
		}
		
		SPAS12Bullets.text = SPAS12Ammo.ToString();
		
		 mouseLastPosition = Cam.GetHitPoint();
		 Cam.RefreshHit();
	}
}
