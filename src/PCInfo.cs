/*
 * Player ship controller covering drag movement with screen clamps, enemy hits, power-item
 * pickups, the shield, death and respawn, and the fly-off at stage clear. Run-wide stats live in
 * static fields, so they survive scene loads and are read by shooting, scoring and game-over code.
 * A private state decides what is processed: Explosion ignores input and hits, Invincible allows
 * input but ignores hits, and Playing allows both.
 */
using UnityEngine;
using System.Collections;

public class PCInfo : MonoBehaviour {
	
	
	enum State{Playing,Explosion,Invincible};
	State state;
	State stateBeforePause;
	
	/// <summary>
	/// These are static, so they carry over between scenes, and the game-over screen resets them.
	/// </summary>
	public static int lives = 3;
	public static int score;
	public static int lv = 1;
	public static int cScore;
	
	public static bool isClear;
	
	public float _speed = 5;
	
	public GameObject damageEff;
	
	public GameObject PcImage;
	public GameObject Shadow;
	
	public GameObject shiled;
	public GameObject sShadow;
	
	public AudioClip getItem;
	
	/// <summary>
	/// After a respawn the ship blinks until it has become visible 15 times, toggling every 0.1 s,
	/// which gives about 3 s of invincibility.
	/// </summary>
	int numberOfTimesToBlink = 15;
	int blinkCount;
	float chrInvisibleTime = 1f;
	float chrMoveOnToScreenSpeed = 6f;
	float blinkRate = .1f;
	
	Vector3 offset;
	Vector3 touchPos;
	
	public bool Invisible = false;
	
	/// <summary>
	/// Shiled clears this flag when the shield blocks a bullet, and Update then hides the shield
	/// once, with shiledCheck stopping repeats until the next pickup.
	/// </summary>
	public static bool shiledSwith;
	
	bool shiledCheck;
	
	public string releaseItemName;
	public Transform releaseItemPos;
	// Use this for initialization
	void Start () {
		gameObject.SetActive(true);
		transform.position = new Vector3(0, -3f, transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
		if(state != State.Explosion && !isClear)
		{
			// The offset is taken on press, so a drag moves the ship relative to where the touch
			// began rather than snapping it under the finger.
			if(Input.GetMouseButtonDown(0))
			{
			   touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			   touchPos.z = 0;
			   offset = transform.position - touchPos;
		    }
		
		   if(Input.GetMouseButton(0))
		   {
			   touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition); 
			   touchPos.z = 0;
			   transform.position = touchPos + offset;
			   
			   // Keeps the ship within x ±3.84 and y ±5.9 world units.
			   float xValue = Mathf.Clamp(transform.position.x, -3.84f, 3.84f);
			   float yValue = Mathf.Clamp(transform.position.y, -5.9f, 5.9f);
			
			   transform.position = new Vector3(xValue, yValue, transform.position.z);
		    }
		}
		// While isClear is set, each frame the ship is made immune, shooting is turned off and the
		// ship climbs at 5 units per second.
		if(isClear)
		{
			state = State.Invincible;
			Singleton<BGMPlayer>.Instance.LetsPlay();
			Singleton<PCShoot>.Instance.isEnableToShoot = false;
			MoveNextLevel();
		}
		
	    // Once the ship reaches y 7, the next scene loads and the flag clears.
	    if(isClear)
		if(transform.position.y >= 7f)
		{
			Singleton<GameManager>.Instance.StageClear();
			state = State.Playing;
			isClear = false;
		}
		
		if(shiledSwith == false & shiledCheck == false)
		{
		shiled.renderer.enabled = false;
		sShadow.renderer.enabled = false;
		shiled.collider2D.enabled = false;
		shiledCheck = true;
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		// Hits count only in Playing state and when Invisible is false, so explosion, respawn
		// blink and pause are all immune.
		if(state == State.Playing && Invisible == false)
		{
		   if(other.tag == "Enemy" || other.tag == "EnemyMissile" || other.tag == "BossSize")
		   {
		      lives--;
			  ItemRelease();
		      StartCoroutine(DieChr());
		   }
		
		   // An enemy bullet is also returned to the pool when it hits, unlike enemies and
		   // missiles.
		   if(other.tag == "EnemyBullet")
		   {
			  lives--;
			  ItemRelease();
			  Singleton<ResourcePool>.Instance.SetToFreeList(other.GetComponent<BulletEnemy>().resourceName,other.gameObject);
		      StartCoroutine(DieChr());
		   }
		}
		// Pickups work in any state. Below lv 5 they raise the weapon level and play the power-up
		// track, and at lv 5 they only play a sound. Both cases turn the shield on, add the item's
		// score and pool the item.
		if(other.tag == "PowerItem")
		{
			if(lv < 5)
			{
			   Singleton<GameManager>.Instance.PowerUp();
			   shiledSwith = true;
			   shiledCheck = false;
			   shiled.renderer.enabled = true;
			   sShadow.renderer.enabled = true;
			   shiled.collider2D.enabled = true;
			   lv++;
			
			   Singleton<ScoreManager>.Instance.AddScore(other.GetComponent<ItemMove>().score);
			   Singleton<ResourcePool>.Instance.SetToFreeList(other.GetComponent<ItemMove>().resourceName, other.gameObject);

			}
			else
			{
			   audio.PlayOneShot(getItem,0.5f);
			   shiledSwith = true;
			   shiledCheck = false;
			   shiled.renderer.enabled = true;
			   sShadow.renderer.enabled = true;
			   shiled.collider2D.enabled = true;
			   Singleton<ScoreManager>.Instance.AddScore(other.GetComponent<ItemMove>().score);
			   Singleton<ResourcePool>.Instance.SetToFreeList(other.GetComponent<ItemMove>().resourceName, other.gameObject);
			
			}
		}
	}
	
	void MoveNextLevel()
	{
		transform.Translate(0, 5f * Time.deltaTime, 0);
	}
	
	IEnumerator DieChr()
	{
		// The ship is hidden and put back at (0, -3) at once, and after chrInvisibleTime it either
		// respawns or the game ends.
		state = State.Explosion;
		Instantiate(damageEff, transform.position, Quaternion.identity);
	    Singleton<GameManager>.Instance.Die();
		
		PcImage.renderer.enabled = false;
		Shadow.renderer.enabled = false;
		sShadow.renderer.enabled = false;
		Singleton<PCShoot>.Instance.isEnableToShoot = false;
		
		shiled.renderer.enabled = false;
		shiled.collider2D.enabled = false;
		shiledCheck = true;
		shiledSwith = false;
		transform.position = new Vector3(0, -3f, transform.position.z);
		
		yield return new WaitForSeconds(chrInvisibleTime);
		
		if(lives > 0)
		{
		   PcImage.renderer.enabled = true;
		   Shadow.renderer.enabled = true;
		   Singleton<PCShoot>.Instance.isEnableToShoot = true;
		   // Dying resets the weapon level to 1, after ItemRelease has already dropped items based
		   // on the old level.
		   lv = 1;
		   // The ship was placed at exactly -3, so this loop usually runs one frame, rising 0.1 at
		   // 60 fps before it stops.
		   while(transform.position.y <= -3f)
		   {
			
			  float amtToMove = chrMoveOnToScreenSpeed * Time.deltaTime;
			  transform.position = 
	     		  new Vector3(0f, transform.position.y + amtToMove, transform.position.z);
			
			   yield return null;
			
		   }
		
		   // Invincible lets the player steer during the blink while hits are ignored.
		   state = State.Invincible;
		
		   while(blinkCount < numberOfTimesToBlink)
		   {
			
			  PcImage.renderer.enabled = !PcImage.renderer.enabled;
			
			  if(PcImage.renderer.enabled) blinkCount++;
			
			  yield return new WaitForSeconds(blinkRate);
			
		   }
		
		   // Resetting here lets the next death blink the full 15 times again.
		   blinkCount = 0;
		
		   state = State.Playing;
		}
		else
		{
			Singleton<GameManager>.Instance.GameOver();
		}
		
	}
	
	/// <summary>
	/// On death, drops power items at releaseItemPos: 3 at lv 5, 2 at lv 4, and 1 otherwise.
	/// </summary>
	void ItemRelease()
	{
		if(lv == 5)
		{
			Singleton<ResourcePool>.Instance.GetFromFreeList(releaseItemName,releaseItemPos);
		    Singleton<ResourcePool>.Instance.GetFromFreeList(releaseItemName,releaseItemPos);
		    Singleton<ResourcePool>.Instance.GetFromFreeList(releaseItemName,releaseItemPos);
		}
		
		else if(lv == 4)
		{
			Singleton<ResourcePool>.Instance.GetFromFreeList(releaseItemName,releaseItemPos);
			Singleton<ResourcePool>.Instance.GetFromFreeList(releaseItemName,releaseItemPos);
		}
		else
		{
			Singleton<ResourcePool>.Instance.GetFromFreeList(releaseItemName,releaseItemPos);
		}
	}
	
	/// <summary>
	/// Reuses the Explosion state so that input and hits are ignored while paused; UnPause gives
	/// back the state from before the pause.
	/// </summary>
	public void Pause()
	{
		stateBeforePause = state;
		state = State.Explosion;
	}
	
	public void UnPause()
	{
		state = stateBeforePause;
	}

}
