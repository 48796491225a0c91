/*
 * Drives one pooled falling enemy or power-up through its life. Awake caches components, OnSpawned
 * resets per-spawn state and starts SetUpByTag, which waits 0.1 s and then assigns health, speed,
 * gravity and collider size by the object's tag. Each frame, Update refreshes sprite sort order
 * and checks for landing. During gameplay with the ultimate flag at "0", it also runs Death,
 * BasicMovement and ShadowMovement in that order. OnTriggerEnter lowers health on player contact,
 * and Death then spawns split halves, blood, score and combo changes or power-up effects before
 * returning the object to the "Spawner" pool. Behaviour is picked by tag strings throughout, and
 * state is shared through GameManager static fields.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class Enemy_AI : MonoBehaviour {
	
	/// <summary>
	/// Cached controller: BasicMovement moves the object only through it, and SetUpByTag resizes
	/// its radius and height per tag.
	/// </summary>
	private CharacterController selfController;
	private Transform selfTransform;
	/// <summary>
	/// Velocity for the controller: BasicMovement writes x from the walk pattern and overwrites y
	/// from gravity every frame.
	/// </summary>
	private Vector3 moveDirection;
	private float walkSpeed;
	private float gravity;
	/// <summary>
	/// Seconds since the last direction change; compared against 2 s, 1 s or movementTime depending
	/// on the tag.
	/// </summary>
	private float movementTimer;
	/// <summary>
	/// These four bounds set the random offsets of blood sprites in ParticleEffect; they are rolled
	/// together with randomRipEffect so the spray matches the chosen cut.
	/// </summary>
	private float bloodMinX;
	private float bloodMaxX;
	private float bloodMinY;
	private float bloodMaxY;
	/// <summary>
	/// Distance from x = 0 beyond which the bouncing tags are forced to turn back; set in Start and
	/// left at 0 if the screen type matches neither case.
	/// </summary>
	private float edgeLimit;
	private int health;
	/// <summary>
	/// Blood sprites spawned on death; Random.Range with ints excludes the upper bound, so this is
	/// 50 to 100.
	/// </summary>
	private int randomParticleCount;
	/// <summary>
	/// Cut style "1" to "5" used by Death to pick which pair of body halves to spawn.
	/// </summary>
	private string randomRipEffect;
	/// <summary>
	/// "Left" or "Right" from the player's facing at the most recent contact; handed to RipEffect
	/// for cut styles "2" and "3".
	/// </summary>
	private string attackDirection;
	/// <summary>
	/// Sprite collections indexed by atlasIndex, which SetUpByTag sets to 0 or 1 per tag.
	/// </summary>
	public tk2dSpriteCollectionData[] atlases;
	private int atlasIndex;
	private tk2dSprite[] allSprites;
	/// <summary>
	/// Copied into every child sprite's sorting order each frame, so a change to this field shows
	/// on the next Update.
	/// </summary>
	public int layerOrder;
	/// <summary>
	/// Walk direction: 0 walks toward +x, 1 toward -x; BasicMovement toggles it.
	/// </summary>
	private int movementCounter;
	private float movementTime;
	/// <summary>
	/// Seconds since the last counted hit. Contacts only count once this reaches 0.29, and it
	/// starts at 5 so the first contact always counts.
	/// </summary>
	private float attackDelay;
	public Transform shadowTransform;
	public Transform[] allTransform;
	/// <summary>
	/// Latched true once the object drops to its ground height; GroundedCheck acts on it, then
	/// clears it after despawning.
	/// </summary>
	private bool isGrounded;
	/// <summary>
	/// 0 until the object has been added to GameManager.aliveTransform, then 1, so it is added at
	/// most once per spawn.
	/// </summary>
	private int ultimateCounter;
	
	void Awake()
	{
		// Child lookups run once here; pooled reuse keeps the same hierarchy, so OnSpawned does
		// not repeat them.
		allTransform = GetComponentsInChildren<Transform>();
		selfController = GetComponent<CharacterController>();
		allSprites = GetComponentsInChildren<tk2dSprite>();
		// Hit clips go on layer 10 so they override the lower-layer animation while playing.
		this.animation["Enemy_Big_Hit"].layer = 10;
		this.animation["Enemy_Big_2_Hit"].layer = 10;
		this.animation["Enemy_Small_Hit"].layer = 10;
		this.selfTransform = this.transform;
		this.movementCounter = 0;
		this.moveDirection = Vector3.zero;
		this.movementTimer = 0f;
		// Same randomization as OnSpawned. Random.Range(1, 6) gives 1 to 5, matching the five
		// cases below.
		this.movementTime = Random.Range(0.5f, 2f);
		this.randomParticleCount = Random.Range(50, 101);
		this.randomRipEffect = Random.Range(1, 6).ToString();
		this.attackDelay = 5f;
		this.isGrounded = false;
		ultimateCounter = 0;
		// Maps the cut roll to blood bounds. For example, "1" gives x within ±0.07 and y from 1
		// below the centre up to the centre, a narrow vertical spray. Cases "4" and "5" use
		// identical bounds.
		switch(randomRipEffect)
		{
		case "1":
			bloodMinX = -0.07f;
			bloodMaxX = 0.07f;
			bloodMinY = -1f;
			bloodMaxY = 0f;
			break;
		case "2":
			bloodMinX = -0.1f;
			bloodMaxX = 0.1f;
			bloodMinY = 0f;
			bloodMaxY = 0f;
			break;
		case "3":
			bloodMinX = -0.1f;
			bloodMaxX = 0.1f;
			bloodMinY = -0.25f;
			bloodMaxY = -0.25f;
			break;
		case "4":
			bloodMinX = -0.15f;
			bloodMaxX = 0.15f;
			bloodMinY = 0.5f;
			bloodMaxY = -0.25f;
			break;
		case "5":
			bloodMinX = -0.15f;
			bloodMaxX = 0.15f;
			bloodMinY = 0.5f;
			bloodMaxY = -0.25f;
			break;
		}
	}
	
	void Start()
	{
		// Worked example: with "NormalScreen" and GameManager.scale 0.75, edgeLimit is 4 × 0.75 =
		// 3, the same as the wide-screen value.
		switch(GameManager.screenType)
		{
		case "WideScreen":
			edgeLimit = 3f;
			break;
		case "NormalScreen":
			edgeLimit = 4f * GameManager.scale;
			break;
		}
	}
	
	/// <summary>
	/// Runs on each reuse from the pool and rerolls everything Awake set. It also hides the shadow
	/// and sets health to 1, which SetUpByTag then raises for tougher tags.
	/// </summary>
	void OnSpawned()
	{
		ultimateCounter = 0;
		isGrounded = false;
		shadowTransform.position = new Vector3(selfTransform.position.x, -5.5f, 0f);
		shadowTransform.localScale = Vector3.zero;
		health = 1;
		moveDirection = Vector3.zero;
		movementCounter = 0;
		movementTimer = 0f;
		movementTime = Random.Range(0.5f, 2f);
		randomParticleCount = Random.Range(50, 101);
		randomRipEffect = Random.Range(1, 6).ToString();
		attackDelay = 5f;
		switch(randomRipEffect)
		{
		case "1":
			bloodMinX = -0.07f;
			bloodMaxX = 0.07f;
			bloodMinY = -1f;
			bloodMaxY = 0f;
			break;
		case "2":
			bloodMinX = -0.1f;
			bloodMaxX = 0.1f;
			bloodMinY = 0f;
			bloodMaxY = 0f;
			break;
		case "3":
			bloodMinX = -0.1f;
			bloodMaxX = 0.1f;
			bloodMinY = -0.25f;
			bloodMaxY = -0.25f;
			break;
		case "4":
			bloodMinX = -0.15f;
			bloodMaxX = 0.15f;
			bloodMinY = 0.5f;
			bloodMaxY = -0.25f;
			break;
		case "5":
			bloodMinX = -0.15f;
			bloodMaxX = 0.15f;
			bloodMinY = 0.5f;
			bloodMaxY = -0.25f;
			break;
		}
		// Until this coroutine finishes its 0.1 s wait, walkSpeed and gravity keep the values from
		// the previous spawn, or 0 on the first spawn.
		StartCoroutine(SetUpByTag());
	}
	
	void Update()
	{
		// Runs regardless of scene or ultimate state, so attackDelay keeps counting and landing is
		// checked even while the ultimate is active.
		this.OrderLayerCheck();
		this.GroundedCheck();
		
		// The ultimate flag is a string. At "0", normal play runs. At "1", every object at or
		// below y 5.5 has its health zeroed, but neither Death nor movement runs in that branch,
		// so such objects stay where they are and die on the first frame the flag is back to "0".
		switch(GameManager.powerUpUltimateCounter)
		{
		case "0":
			if(GameManager.currentScene == CurrentScene.Gameplay)
			{
				// Death runs before movement, so a kill registered by OnTriggerEnter is processed
				// on the following frame.
				this.Death();
				this.BasicMovement();
				this.ShadowMovement();
				
				switch(ultimateCounter.ToString())
				{
				case "0":
					// Registration happens the first frame the object is at or below local y 5.5;
					// Death removes it again under a matching height check.
					if(selfTransform.localPosition.y <= 5.5f)
					{
						GameManager.aliveTransform.Add(selfTransform);
						ultimateCounter = 1;
					}
					break;
				}
			}
			break;
		case "1":
			if(selfTransform.localPosition.y <= 5.5f)
			{
				health = 0;	
			}
			break;
		}
	}
	
	/// <summary>
	/// Three walk patterns share this method. Green, Purple and Blue flip direction every 2 s, and
	/// Yellow every 1 s. Brown, Pink, Red and the four power-ups flip after a random interval and
	/// also turn at ±edgeLimit. A tag not listed leaves moveDirection.x unchanged, but gravity
	/// still applies below.
	/// </summary>
	void BasicMovement()
	{
		movementTimer += Time.deltaTime;
		
		switch(this.selfTransform.tag)
		{
		case "GreenNinja":
			// Fixed 2 s cycle: walk one way for 2 s, reset the timer, toggle movementCounter, then
			// walk the other way.
			if(movementTimer < 2f)
			{
				switch(movementCounter.ToString())
				{
				case "0":
					this.moveDirection.x = walkSpeed;
					break;
				case "1":
					this.moveDirection.x = walkSpeed * -1f;
					break;
				}
			}
			if(movementTimer >= 2f)
			{
				this.movementTimer = 0f;
				switch(movementCounter.ToString())
				{
				case "0":
					this.movementCounter = 1;
					break;
				case "1":
					this.movementCounter = 0;
					break;
				}
			}
			break;
		case "PurpleNinja":
			if(movementTimer < 2f)
			{
				switch(movementCounter.ToString())
				{
				case "0":
					this.moveDirection.x = walkSpeed;
					break;
				case "1":
					this.moveDirection.x = walkSpeed * -1f;
					break;
				}
			}
			if(movementTimer >= 2f)
			{
				this.movementTimer = 0f;
				switch(movementCounter.ToString())
				{
				case "0":
					this.movementCounter = 1;
					break;
				case "1":
					this.movementCounter = 0;
					break;
				}
			}
			break;
		case "BlueMonster":
			if(movementTimer < 2f)
			{
				switch(movementCounter.ToString())
				{
				case "0":
					this.moveDirection.x = walkSpeed;
					break;
				case "1":
					this.moveDirection.x = walkSpeed * -1f;
					break;
				}
			}
			if(movementTimer >= 2f)
			{
				this.movementTimer = 0f;
				switch(movementCounter.ToString())
				{
				case "0":
					this.movementCounter = 1;
					break;
				case "1":
					this.movementCounter = 0;
					break;
				}
			}
			break;
		case "BrownNinja":
			// Edge bounce. For example, at x = 3.2 with edgeLimit 3, the counter is forced to 1,
			// so the object walks left. The timer resets each frame it stays past the edge, so it
			// cannot flip back outward before re-entering.
			if(selfTransform.position.x > edgeLimit)
			{
				movementTimer = 0f;
				movementTime = Random.Range(1f, 2f);
				this.movementCounter = 1;	
			}
			if(selfTransform.position.x < -edgeLimit)
			{
				movementTimer = 0f;
				movementTime = Random.Range(1f, 2f);
				this.movementCounter = 0;	
			}
			if(movementTimer < movementTime)
			{
				switch(movementCounter.ToString())
				{
				case "0":
					this.moveDirection.x = walkSpeed;
					break;
				case "1":
					this.moveDirection.x = walkSpeed * -1f;
					break;
				}
			}
			// On a natural flip, the next interval is random in 0.5 to 3 s; an edge bounce uses 1
			// to 2 s instead.
			if(movementTimer >= movementTime)
			{
				this.movementTimer = 0f;
				movementTime = Random.Range(0.5f, 3f);
				switch(movementCounter.ToString())
				{
				case "0":
					this.movementCounter = 1;
					break;
				case "1":
					this.movementCounter = 0;
					break;
				}
			}
			break;
		case "PinkNinja":
			if(selfTransform.position.x > edgeLimit)
			{
				movementTimer = 0f;
				movementTime = Random.Range(1f, 2f);
				this.movementCounter = 1;	
			}
			if(selfTransform.position.x < -edgeLimit)
			{
				movementTimer = 0f;
				movementTime = Random.Range(1f, 2f);
				this.movementCounter = 0;	
			}
			if(movementTimer < movementTime)
			{
				switch(movementCounter.ToString())
				{
				case "0":
					this.moveDirection.x = walkSpeed;
					break;
				case "1":
					this.moveDirection.x = walkSpeed * -1f;
					break;
				}
			}
			if(movementTimer >= movementTime)
			{
				this.movementTimer = 0f;
				movementTime = Random.Range(0.5f, 3f);
				switch(movementCounter.ToString())
				{
				case "0":
					this.movementCounter = 1;
					break;
				case "1":
					this.movementCounter = 0;
					break;
				}
			}
			break;
		case "RedMonster":
			if(selfTransform.position.x > edgeLimit)
			{
				movementTimer = 0f;
				movementTime = Random.Range(1f, 2f);
				this.movementCounter = 1;	
			}
			if(selfTransform.position.x < -edgeLimit)
			{
				movementTimer = 0f;
				movementTime = Random.Range(1f, 2f);
				this.movementCounter = 0;	
			}
			if(movementTimer < movementTime)
			{
				switch(movementCounter.ToString())
				{
				case "0":
					this.moveDirection.x = walkSpeed;
					break;
				case "1":
					this.moveDirection.x = walkSpeed * -1f;
					break;
				}
			}
			if(movementTimer >= movementTime)
			{
				this.movementTimer = 0f;
				// RedMonster walks longer between flips, 2 to 6 s, than the other bouncing tags.
				movementTime = Random.Range(2f, 6f);
				switch(movementCounter.ToString())
				{
				case "0":
					this.movementCounter = 1;
					break;
				case "1":
					this.movementCounter = 0;
					break;
				}
			}
			break;
		case "YellowMonster":
			// YellowMonster uses the fixed cycle but flips every 1 s.
			if(movementTimer < 1f)
			{
				switch(movementCounter.ToString())
				{
				case "0":
					this.moveDirection.x = walkSpeed;
					break;
				case "1":
					this.moveDirection.x = walkSpeed * -1f;
					break;
				}
			}
			if(movementTimer >= 1f)
			{
				this.movementTimer = 0f;
				switch(movementCounter.ToString())
				{
				case "0":
					this.movementCounter = 1;
					break;
				case "1":
					this.movementCounter = 0;
					break;
				}
			}
			break;
		case "PowerUp_Shuriken":
			if(selfTransform.position.x > edgeLimit)
			{
				movementTimer = 0f;
				movementTime = Random.Range(1f, 2f);
				this.movementCounter = 1;	
			}
			if(selfTransform.position.x < -edgeLimit)
			{
				movementTimer = 0f;
				movementTime = Random.Range(1f, 2f);
				this.movementCounter = 0;	
			}
			if(movementTimer < movementTime)
			{
				switch(movementCounter.ToString())
				{
				case "0":
					this.moveDirection.x = walkSpeed;
					break;
				case "1":
					this.moveDirection.x = walkSpeed * -1f;
					break;
				}
			}
			if(movementTimer >= movementTime)
			{
				this.movementTimer = 0f;
				movementTime = Random.Range(0.5f, 3f);
				switch(movementCounter.ToString())
				{
				case "0":
					this.movementCounter = 1;
					break;
				case "1":
					this.movementCounter = 0;
					break;
				}
			}
			break;
		case "PowerUp_Slow":
			if(selfTransform.position.x > edgeLimit)
			{
				movementTimer = 0f;
				movementTime = Random.Range(1f, 2f);
				this.movementCounter = 1;	
			}
			if(selfTransform.position.x < -edgeLimit)
			{
				movementTimer = 0f;
				movementTime = Random.Range(1f, 2f);
				this.movementCounter = 0;	
			}
			if(movementTimer < movementTime)
			{
				switch(movementCounter.ToString())
				{
				case "0":
					this.moveDirection.x = walkSpeed;
					break;
				case "1":
					this.moveDirection.x = walkSpeed * -1f;
					break;
				}
			}
			if(movementTimer >= movementTime)
			{
				this.movementTimer = 0f;
				movementTime = Random.Range(0.5f, 3f);
				switch(movementCounter.ToString())
				{
				case "0":
					this.movementCounter = 1;
					break;
				case "1":
					this.movementCounter = 0;
					break;
				}
			}
			break;
		case "PowerUp_SpeedUp":
			if(selfTransform.position.x > edgeLimit)
			{
				movementTimer = 0f;
				movementTime = Random.Range(1f, 2f);
				this.movementCounter = 1;	
			}
			if(selfTransform.position.x < -edgeLimit)
			{
				movementTimer = 0f;
				movementTime = Random.Range(1f, 2f);
				this.movementCounter = 0;	
			}
			if(movementTimer < movementTime)
			{
				switch(movementCounter.ToString())
				{
				case "0":
					this.moveDirection.x = walkSpeed;
					break;
				case "1":
					this.moveDirection.x = walkSpeed * -1f;
					break;
				}
			}
			if(movementTimer >= movementTime)
			{
				this.movementTimer = 0f;
				movementTime = Random.Range(0.5f, 3f);
				switch(movementCounter.ToString())
				{
				case "0":
					this.movementCounter = 1;
					break;
				case "1":
					this.movementCounter = 0;
					break;
				}
			}
			break;
		case "PowerUp_Ultimate":
			if(selfTransform.position.x > edgeLimit)
			{
				movementTimer = 0f;
				movementTime = Random.Range(1f, 2f);
				this.movementCounter = 1;	
			}
			if(selfTransform.position.x < -edgeLimit)
			{
				movementTimer = 0f;
				movementTime = Random.Range(1f, 2f);
				this.movementCounter = 0;	
			}
			if(movementTimer < movementTime)
			{
				switch(movementCounter.ToString())
				{
				case "0":
					this.moveDirection.x = walkSpeed;
					break;
				case "1":
					this.moveDirection.x = walkSpeed * -1f;
					break;
				}
			}
			if(movementTimer >= movementTime)
			{
				this.movementTimer = 0f;
				movementTime = Random.Range(0.5f, 3f);
				switch(movementCounter.ToString())
				{
				case "0":
					this.movementCounter = 1;
					break;
				case "1":
					this.movementCounter = 0;
					break;
				}
			}
			break;
		}
		// gravity is scaled by slowSpeed here and again in Move, so vertical speed goes with
		// slowSpeed squared while horizontal speed scales once. For example, gravity -1 and
		// slowSpeed 0.5 give 0.25 units per second downward.
		this.moveDirection.y = this.gravity * GameManager.slowSpeed;
		this.selfController.Move(this.moveDirection * GameManager.slowSpeed * Time.deltaTime);
	}
	
	/// <summary>
	/// Spawns randomParticleCount blood sprites around the body within the bounds rolled for this
	/// spawn, each with scale 0.5 to 2 and a random z rotation. For example, cut "2" keeps every
	/// drop at the centre's height, spread only in x by up to ±0.1.
	/// </summary>
	void ParticleEffect()
	{
		for(int i=0; i<randomParticleCount; i++)
		{
			float randomScale = Random.Range(0.5f, 2f);
			float randomX = selfTransform.position.x + Random.Range(bloodMinX, bloodMaxX);
			float randomY = selfTransform.position.y + Random.Range(bloodMinY, bloodMaxY);
			Transform blood = PoolManager.Pools["Spawner"].Spawn("Blood", new Vector3(randomX, randomY, 0), Quaternion.Euler(Vector3.zero));
			blood.localScale = new Vector3(randomScale, randomScale, 1f);
			blood.rotation = Quaternion.Euler(new Vector3(0f, 0f, Random.Range(0f, 360f)));
		}
	}
	
	/// <summary>
	/// Acts only once health has reached zero or below, then always ends by returning the object to
	/// the pool. That makes this the single exit path for kills made by hits or by the ultimate.
	/// </summary>
	void Death()
	{
		if(this.health <= 0)
		{
			if(selfTransform.position.y < -4f)
			{
				GameManager.Achievement("2");
			}
			// The four power-up tags skip scoring and body splitting and run their own effects in
			// the else branch.
			if(this.selfTransform.tag != "PowerUp_Shuriken" 
			&& this.selfTransform.tag != "PowerUp_Slow" 
			&& this.selfTransform.tag != "PowerUp_SpeedUp" 
			&& this.selfTransform.tag != "PowerUp_Ultimate")
			{
				// combo is raised before AddScore, so this kill already gets the raised
				// multiplier. killCounts keeps counting while it is at most 10000, so it stops at
				// 10001.
				GameManager.combo++;
				if(GameManager.killCounts <= 10000)
				{
					GameManager.killCounts++;
				}
				// Every cut spawns a pair from the "GreenNinja_Left" and "GreenNinja_Right" pool
				// prefabs, whatever the enemy type. The tag then picks offsets and the piece tag:
				// Blue/Red large, Yellow small with a "Y_" prefix, and everything else. The three
				// if-blocks cover all tags with exactly one match. The sprite name is the tag plus
				// a suffix, for example "RedMonster_Half_Left" from atlases[1].
				switch(randomRipEffect)
				{
				case "1":
					Transform leftPart = null;
					Transform rightPart = null;
					if(selfTransform.tag == "BlueMonster" || selfTransform.tag == "RedMonster")
					{
						leftPart = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Left", 
							new Vector3(selfTransform.position.x - 0.45f, selfTransform.position.y + 0.4f, 0f), 
							Quaternion.Euler(Vector3.zero));
						rightPart = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Right", 
							new Vector3(selfTransform.position.x + 0.45f, selfTransform.position.y + 0.4f, 0f), 
							Quaternion.Euler(Vector3.zero));
						leftPart.tag = "BodyPartLeft";
						rightPart.tag = "BodyPartRight";
					}
					if(selfTransform.tag == "YellowMonster")
					{
						leftPart = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Left", 
							new Vector3(selfTransform.position.x - 0.215f, selfTransform.position.y + 0.17f, 0f), 
							Quaternion.Euler(Vector3.zero));
						rightPart = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Right", 
							new Vector3(selfTransform.position.x + 0.215f, selfTransform.position.y + 0.17f, 0f), 
							Quaternion.Euler(Vector3.zero));
						leftPart.tag = "Y_BodyPartLeft";
						rightPart.tag = "Y_BodyPartRight";
					}
					if(selfTransform.tag != "BlueMonster" && selfTransform.tag != "RedMonster" && selfTransform.tag != "YellowMonster")
					{
						leftPart = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Left", 
							new Vector3(selfTransform.position.x - 0.35f, selfTransform.position.y + 0.35f, 0f), 
							Quaternion.Euler(Vector3.zero));
						rightPart = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Right", 
							new Vector3(selfTransform.position.x + 0.3f, selfTransform.position.y + 0.35f, 0f), 
							Quaternion.Euler(Vector3.zero));
						leftPart.tag = "BodyPartLeft";
						rightPart.tag = "BodyPartRight";
					}
					leftPart.GetComponent<tk2dSprite>().SetSprite(atlases[atlasIndex], selfTransform.tag + "_Half_Left");
					rightPart.GetComponent<tk2dSprite>().SetSprite(atlases[atlasIndex], selfTransform.tag + "_Half_Right");
					break;
				// Cuts "2" and "3" also give both pieces the attack direction through RipEffect;
				// cuts "1", "4" and "5" do not set it.
				case "2":
					Transform headPart = null;
					Transform bodyPart = null;
					if(selfTransform.tag == "BlueMonster" || selfTransform.tag == "RedMonster")
					{
						headPart = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Left", 
							new Vector3(selfTransform.position.x, selfTransform.position.y + 0.49f, 0f), 
							Quaternion.Euler(Vector3.zero));
						bodyPart = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Right", 
							new Vector3(selfTransform.position.x, selfTransform.position.y + 0.41f, 0f), 
							Quaternion.Euler(Vector3.zero));
						headPart.tag = "BodyPartHead";
						bodyPart.tag = "BodyPartBody";
					}
					if(selfTransform.tag == "YellowMonster")
					{
						headPart = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Left", 
							new Vector3(selfTransform.position.x, selfTransform.position.y + 0.27f, 0f), 
							Quaternion.Euler(Vector3.zero));
						bodyPart = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Right", 
							new Vector3(selfTransform.position.x, selfTransform.position.y + 0.17f, 0f), 
							Quaternion.Euler(Vector3.zero));
						headPart.tag = "Y_BodyPartHead";
						bodyPart.tag = "Y_BodyPartBody";
					}
					if(selfTransform.tag != "BlueMonster" && selfTransform.tag != "RedMonster" && selfTransform.tag != "YellowMonster")
					{
						headPart = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Left", 
							new Vector3(selfTransform.position.x, selfTransform.position.y + 0.48f, 0f), 
							Quaternion.Euler(Vector3.zero));
						bodyPart = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Right", 
							new Vector3(selfTransform.position.x, selfTransform.position.y + 0.37f, 0f), 
							Quaternion.Euler(Vector3.zero));
						headPart.tag = "BodyPartHead";
						bodyPart.tag = "BodyPartBody";
					}
					headPart.GetComponent<tk2dSprite>().SetSprite(atlases[atlasIndex], selfTransform.tag + "_Half_Head");
					bodyPart.GetComponent<tk2dSprite>().SetSprite(atlases[atlasIndex], selfTransform.tag + "_Half_Body");
					headPart.GetComponent<RipEffect>().attackDirection = attackDirection;
					bodyPart.GetComponent<RipEffect>().attackDirection = attackDirection;
					break;
				case "3":
					Transform upperBodyPart = null;
					Transform lowerBodyPart = null;
					if(selfTransform.tag == "BlueMonster" || selfTransform.tag == "RedMonster")
					{
						upperBodyPart = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Left", 
							new Vector3(selfTransform.position.x, selfTransform.position.y + 0.7f, 0f), 
							Quaternion.Euler(Vector3.zero));
						lowerBodyPart = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Right", 
							new Vector3(selfTransform.position.x, selfTransform.position.y - 0.32f, 0f), 
							Quaternion.Euler(Vector3.zero));
						upperBodyPart.tag = "BodyPartUpperBody";
						lowerBodyPart.tag = "BodyPartLowerBody";
					}
					if(selfTransform.tag == "YellowMonster")
					{
						upperBodyPart = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Left", 
							new Vector3(selfTransform.position.x, selfTransform.position.y + 0.35f, 0f), 
							Quaternion.Euler(Vector3.zero));
						lowerBodyPart = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Right", 
							new Vector3(selfTransform.position.x, selfTransform.position.y - 0.22f, 0f), 
							Quaternion.Euler(Vector3.zero));
						upperBodyPart.tag = "Y_BodyPartUpperBody";
						lowerBodyPart.tag = "Y_BodyPartLowerBody";
					}
					if(selfTransform.tag != "BlueMonster" && selfTransform.tag != "RedMonster" && selfTransform.tag != "YellowMonster")
					{
						upperBodyPart = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Left", 
							new Vector3(selfTransform.position.x, selfTransform.position.y + 0.61f, 0f), 
							Quaternion.Euler(Vector3.zero));
						lowerBodyPart = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Right", 
							new Vector3(selfTransform.position.x, selfTransform.position.y - 0.27f, 0f), 
							Quaternion.Euler(Vector3.zero));
						upperBodyPart.tag = "BodyPartUpperBody";
						lowerBodyPart.tag = "BodyPartLowerBody";
					}
					upperBodyPart.GetComponent<tk2dSprite>().SetSprite(atlases[atlasIndex], selfTransform.tag + "_Half_UpperBody");
					lowerBodyPart.GetComponent<tk2dSprite>().SetSprite(atlases[atlasIndex], selfTransform.tag + "_Half_LowerBody");
					upperBodyPart.GetComponent<RipEffect>().attackDirection = attackDirection;
					lowerBodyPart.GetComponent<RipEffect>().attackDirection = attackDirection;
					break;
				case "4":
					Transform upperBodyLeft = null;
					Transform lowerBodyRight = null;
					if(selfTransform.tag == "BlueMonster" || selfTransform.tag == "RedMonster")
					{
						upperBodyLeft = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Left", 
							new Vector3(selfTransform.position.x - 0.3f, selfTransform.position.y + 0.7f, 0f), 
							Quaternion.Euler(Vector3.zero));
						lowerBodyRight = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Right", 
							new Vector3(selfTransform.position.x + 0.32f, selfTransform.position.y + 0.4f, 0f), 
							Quaternion.Euler(Vector3.zero));
						upperBodyLeft.tag = "BodyPartUpperBodyLeft";
						lowerBodyRight.tag = "BodyPartLowerBodyRight";
					}
					if(selfTransform.tag == "YellowMonster")
					{
						upperBodyLeft = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Left", 
							new Vector3(selfTransform.position.x - 0.155f, selfTransform.position.y + 0.355f, 0f), 
							Quaternion.Euler(Vector3.zero));
						lowerBodyRight = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Right", 
							new Vector3(selfTransform.position.x + 0.175f, selfTransform.position.y + 0.175f, 0f), 
							Quaternion.Euler(Vector3.zero));
						upperBodyLeft.tag = "Y_BodyPartUpperBodyLeft";
						lowerBodyRight.tag = "Y_BodyPartLowerBodyRight";
					}
					if(selfTransform.tag != "BlueMonster" && selfTransform.tag != "RedMonster" && selfTransform.tag != "YellowMonster")
					{
						upperBodyLeft = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Left", 
							new Vector3(selfTransform.position.x - 0.275f, selfTransform.position.y + 0.61f, 0f), 
							Quaternion.Euler(Vector3.zero));
						lowerBodyRight = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Right", 
							new Vector3(selfTransform.position.x + 0.225f, selfTransform.position.y + 0.35f, 0f), 
							Quaternion.Euler(Vector3.zero));
						upperBodyLeft.tag = "BodyPartUpperBodyLeft";
						lowerBodyRight.tag = "BodyPartLowerBodyRight";
					}
					upperBodyLeft.GetComponent<tk2dSprite>().SetSprite(atlases[atlasIndex], selfTransform.tag + "_Half_UpperBody_Left");
					lowerBodyRight.GetComponent<tk2dSprite>().SetSprite(atlases[atlasIndex], selfTransform.tag + "_Half_LowerBody_Right");
					break;
				case "5":
					Transform lowerBodyLeft = null;
					Transform upperBodyRight = null;
					if(selfTransform.tag == "BlueMonster" || selfTransform.tag == "RedMonster")
					{
						lowerBodyLeft = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Left", 
							new Vector3(selfTransform.position.x - 0.32f, selfTransform.position.y + 0.4f, 0f), 
							Quaternion.Euler(Vector3.zero));
						upperBodyRight = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Right", 
							new Vector3(selfTransform.position.x + 0.275f, selfTransform.position.y + 0.72f, 0f), 
							Quaternion.Euler(Vector3.zero));
						lowerBodyLeft.tag = "BodyPartLowerBodyLeft";
						upperBodyRight.tag = "BodyPartUpperBodyRight";
					}
					if(selfTransform.tag == "YellowMonster")
					{
						lowerBodyLeft = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Left", 
							new Vector3(selfTransform.position.x - 0.17f, selfTransform.position.y + 0.17f, 0f), 
							Quaternion.Euler(Vector3.zero));
						upperBodyRight = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Right", 
							new Vector3(selfTransform.position.x + 0.15f, selfTransform.position.y + 0.36f, 0f), 
							Quaternion.Euler(Vector3.zero));
						lowerBodyLeft.tag = "Y_BodyPartLowerBodyLeft";
						upperBodyRight.tag = "Y_BodyPartUpperBodyRight";
					}
					if(selfTransform.tag != "BlueMonster" && selfTransform.tag != "RedMonster" && selfTransform.tag != "YellowMonster")
					{
						lowerBodyLeft = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Left", 
							new Vector3(selfTransform.position.x - 0.225f, selfTransform.position.y + 0.35f, 0f), 
							Quaternion.Euler(Vector3.zero));
						upperBodyRight = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Right", 
							new Vector3(selfTransform.position.x + 0.275f, selfTransform.position.y + 0.61f, 0f), 
							Quaternion.Euler(Vector3.zero));
						lowerBodyLeft.tag = "BodyPartLowerBodyLeft";
						upperBodyRight.tag = "BodyPartUpperBodyRight";
					}
					lowerBodyLeft.GetComponent<tk2dSprite>().SetSprite(atlases[atlasIndex], selfTransform.tag + "_Half_LowerBody_Left");
					upperBodyRight.GetComponent<tk2dSprite>().SetSprite(atlases[atlasIndex], selfTransform.tag + "_Half_UpperBody_Right");
					break;
				}
				// Hands the kill to shared GameManager state: an audio cue value, a reset combo
				// timer and this transform added to enemyTransform.
				GameManager.audioCounter = "1";
				GameManager.comboListTimer = 0f;
				GameManager.enemyTransform.Add(selfTransform);
				AddScore();
				ParticleEffect();
			}
			else
			{
				// Power-up kills trigger their effect through GameManager flags. Slow, SpeedUp and
				// Ultimate each set their counter to "1", and Ultimate's flag switches every
				// Enemy_AI.Update into its ultimate branch.
				switch(selfTransform.tag)
				{
				case "PowerUp_Shuriken":
					Transform shurikenLeft = null;
					Transform shurikenRight = null;
					GameManager.audioCounter_2 = "2";
					// Eight shurikens spawn at the power-up's position, named "Shuriken_1" to
					// "Shuriken_8" so each instance has a distinct name.
					for(int i=0; i<8; i++)
					{
						Transform shuriken = PoolManager.Pools["Spawner"].Spawn("Shuriken", 
							selfTransform.position, 
							Quaternion.Euler(Vector3.zero));
						shuriken.name = "Shuriken_" + (i + 1).ToString();
						shuriken.GetComponent<tk2dSprite>().SetSprite(atlases[atlasIndex], "Shuriken");
					}
					shurikenLeft = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Left", 
						new Vector3(selfTransform.position.x, selfTransform.position.y + 0.15f, 0f), 
						Quaternion.Euler(Vector3.zero));
					shurikenRight = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Right", 
						new Vector3(selfTransform.position.x + 0.14f, selfTransform.position.y - 0.12f, 0f), 
						Quaternion.Euler(Vector3.zero));
					shurikenLeft.GetComponent<tk2dSprite>().SetSprite(atlases[atlasIndex], selfTransform.tag + "_Half_Left");
					shurikenRight.GetComponent<tk2dSprite>().SetSprite(atlases[atlasIndex], selfTransform.tag + "_Half_Right");
					shurikenLeft.tag = "ShurikenLeft";
					shurikenRight.tag = "ShurikenRight";
					break;
				case "PowerUp_Slow":
					Transform slowLeft = null;
					Transform slowRight = null;
					GameManager.audioCounter_3 = "1";
					GameManager.powerUpSlowCounter = "1";
					slowLeft = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Left", 
						new Vector3(selfTransform.position.x - 0.25f, selfTransform.position.y, 0f), 
						Quaternion.Euler(Vector3.zero));
					slowRight = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Right", 
						new Vector3(selfTransform.position.x + 0.17f, selfTransform.position.y, 0f), 
						Quaternion.Euler(Vector3.zero));
					slowLeft.GetComponent<tk2dSprite>().SetSprite(atlases[atlasIndex], selfTransform.tag + "_Half_Left");
					slowRight.GetComponent<tk2dSprite>().SetSprite(atlases[atlasIndex], selfTransform.tag + "_Half_Right");
					slowLeft.tag = "SlowLeft";
					slowRight.tag = "SlowRight";
					break;
				case "PowerUp_SpeedUp":
					Transform speedUpLeft = null;
					Transform speedUpRight = null;
					GameManager.audioCounter_3 = "2";
					GameManager.powerUpSpeedUpCounter = "1";
					speedUpLeft = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Left", 
						new Vector3(selfTransform.position.x - 0.15f, selfTransform.position.y, 0f), 
						Quaternion.Euler(Vector3.zero));
					speedUpRight = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Right", 
						new Vector3(selfTransform.position.x + 0.25f, selfTransform.position.y, 0f), 
						Quaternion.Euler(Vector3.zero));
					speedUpLeft.GetComponent<tk2dSprite>().SetSprite(atlases[atlasIndex], selfTransform.tag + "_Half_Left");
					speedUpRight.GetComponent<tk2dSprite>().SetSprite(atlases[atlasIndex], selfTransform.tag + "_Half_Right");
					speedUpLeft.tag = "SpeedUpLeft";
					speedUpRight.tag = "SpeedUpRight";
					break;
				case "PowerUp_Ultimate":
					Transform ultimateLeft = null;
					Transform ultimateRight = null;
					GameManager.audioCounter_3 = "3";
					GameManager.powerUpUltimateCounter = "1";
					ultimateLeft = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Left", 
						new Vector3(selfTransform.position.x - 0.16f, selfTransform.position.y, 0f), 
						Quaternion.Euler(Vector3.zero));
					ultimateRight = PoolManager.Pools["Spawner"].Spawn("GreenNinja_Right", 
						new Vector3(selfTransform.position.x + 0.2f, selfTransform.position.y, 0f), 
						Quaternion.Euler(Vector3.zero));
					ultimateLeft.GetComponent<tk2dSprite>().SetSprite(atlases[atlasIndex], selfTransform.tag + "_Half_Left");
					ultimateRight.GetComponent<tk2dSprite>().SetSprite(atlases[atlasIndex], selfTransform.tag + "_Half_Right");
					ultimateLeft.tag = "UltimateLeft";
					ultimateRight.tag = "UltimateRight";
					break;
				}	
			}
			// Drops the transform from the alive list only below y 5.5; above that it is despawned
			// without touching the list.
			if(selfTransform.position.y < 5.5f)
			{
				GameManager.aliveTransform.Remove(selfTransform);
			}
			// Returns the object to the pool; OnSpawned resets its state when the pool hands it
			// out again.
			PoolManager.Pools["Spawner"].Despawn(selfTransform);
		}
	}
	
	/// <summary>
	/// Adds the tag's base points times combo, or the base points alone when combo is below 1. For
	/// example, PurpleNinja at combo 3 adds 6, and YellowMonster at combo 2 adds 50. Tags not
	/// listed add nothing.
	/// </summary>
	void AddScore()
	{
		switch(this.selfTransform.tag)
		{
		case "GreenNinja":
			if(GameManager.combo >= 1)
			{
				GameManager.score += (1 * GameManager.combo);
			}
			else
			{
				GameManager.score += 1;
			}
			break;
		case "PurpleNinja":
			if(GameManager.combo >= 1)
			{
				GameManager.score += (2 * GameManager.combo);
			}
			else
			{
				GameManager.score += 2;
			}
			break;
		case "BlueMonster":
			if(GameManager.combo >= 1)
			{
				GameManager.score += (4 * GameManager.combo);
			}
			else
			{
				GameManager.score += 4;
			}
			break;
		case "BrownNinja":
			if(GameManager.combo >= 1)
			{
				GameManager.score += (1 * GameManager.combo);
			}
			else
			{
				GameManager.score += 1;
			}
			break;
		case "PinkNinja":
			if(GameManager.combo >= 1)
			{
				GameManager.score += (2 * GameManager.combo);
			}
			else
			{
				GameManager.score += 2;
			}
			break;
		case "RedMonster":
			if(GameManager.combo >= 1)
			{
				GameManager.score += (4 * GameManager.combo);
			}
			else
			{
				GameManager.score += 4;
			}
			break;
		case "YellowMonster":
			if(GameManager.combo >= 1)
			{
				GameManager.score += (25 * GameManager.combo);
			}
			else
			{
				GameManager.score += 25;
			}
			break;
		}
	}
	
	/// <summary>
	/// Besides sorting, this is where attackDelay grows each frame, which gates hits in
	/// OnTriggerEnter.
	/// </summary>
	void OrderLayerCheck()
	{
		this.attackDelay += Time.deltaTime;
		foreach(tk2dSprite sprite in allSprites)
		{
			sprite.SortingOrder = this.layerOrder;
		}
	}
	
	/// <summary>
	/// Works only in the Gameplay scene. Ground height depends on size: -4.8 for Blue/Red, -5 for
	/// Yellow and -4.94 for all other tags. On landing, a power-up bursts into 11 body-part sprites
	/// and is despawned. Any other tag leaves a standing figure with a parachute and switches the
	/// scene to GameOver.
	/// </summary>
	void GroundedCheck()
	{
		if(GameManager.currentScene == CurrentScene.Gameplay)
		{
			float groundValue = 0f;
			if(selfTransform.tag == "BlueMonster" || selfTransform.tag == "RedMonster")
			{
				groundValue = -4.8f;
			}
			if(selfTransform.tag == "YellowMonster")
			{
				groundValue = -5f;
			}
			if(selfTransform.tag != "BlueMonster" && selfTransform.tag != "RedMonster" && selfTransform.tag != "YellowMonster")
			{
				groundValue = -4.94f;
			}
			// The latch is one-way here; only the despawn branches below clear it.
			if(selfTransform.position.y <= groundValue)
			{
				this.isGrounded = true;
			}
			if(isGrounded)
			{
				switch(selfTransform.tag)
				{
				case "PowerUp_Shuriken":
					for(int i=0; i<11; i++)
					{
						Transform bodyPart = PoolManager.Pools["Spawner"].Spawn("BodyPart", 
							new Vector3(selfTransform.position.x + Random.Range(0, 0.3f), selfTransform.position.y + Random.Range(-0.4f, 0.3f), 0f), 
							Quaternion.Euler(Vector3.zero));
						// Random.Range with ints excludes the upper bound, so each power-up draws
						// from three consecutive body-part sprite numbers, here 19 to 21.
						bodyPart.GetComponent<tk2dSprite>().SetSprite("BodyPart_" + Random.Range(19, 22).ToString());
						bodyPart.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, Random.Range(0f, 360f)));
					}
					// The object is moved to (1000, 1000, 1) before despawn.
					this.selfTransform.position = new Vector3(1000f, 1000f, 1f);
					PoolManager.Pools["Spawner"].Despawn(this.selfTransform);
					isGrounded = false;
					break;
				case "PowerUp_Slow":
					for(int i=0; i<11; i++)
					{
						Transform bodyPart = PoolManager.Pools["Spawner"].Spawn("BodyPart", 
							new Vector3(selfTransform.position.x + Random.Range(-0.3f, 0.1f), selfTransform.position.y + Random.Range(-0.4f, 0.5f), 0f), 
							Quaternion.Euler(Vector3.zero));
						bodyPart.GetComponent<tk2dSprite>().SetSprite("BodyPart_" + Random.Range(22, 25).ToString());
						bodyPart.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, Random.Range(0f, 360f)));
					}
					this.selfTransform.position = new Vector3(1000f, 1000f, 1f);
					PoolManager.Pools["Spawner"].Despawn(this.selfTransform);
					isGrounded = false;
					break;
				case "PowerUp_SpeedUp":
					for(int i=0; i<11; i++)
					{
						Transform bodyPart = PoolManager.Pools["Spawner"].Spawn("BodyPart", 
							new Vector3(selfTransform.position.x + Random.Range(-0.1f, 0.3f), selfTransform.position.y + Random.Range(-0.45f, 0.5f), 0f), 
							Quaternion.Euler(Vector3.zero));
						bodyPart.GetComponent<tk2dSprite>().SetSprite("BodyPart_" + Random.Range(25, 28).ToString());
						bodyPart.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, Random.Range(0f, 360f)));
					}
					this.selfTransform.position = new Vector3(1000f, 1000f, 1f);
					PoolManager.Pools["Spawner"].Despawn(this.selfTransform);
					isGrounded = false;
					break;
				case "PowerUp_Ultimate":
					for(int i=0; i<11; i++)
					{
						Transform bodyPart = PoolManager.Pools["Spawner"].Spawn("BodyPart", 
							new Vector3(selfTransform.position.x + Random.Range(-0.1f, 0.3f), selfTransform.position.y + Random.Range(-0.45f, 0.5f), 0f), 
							Quaternion.Euler(Vector3.zero));
						bodyPart.GetComponent<tk2dSprite>().SetSprite("BodyPart_" + Random.Range(28, 31).ToString());
						bodyPart.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, Random.Range(0f, 360f)));
					}
					this.selfTransform.position = new Vector3(1000f, 1000f, 1f);
					PoolManager.Pools["Spawner"].Despawn(this.selfTransform);
					isGrounded = false;
					PoolManager.Pools["Spawner"].Despawn(this.selfTransform);
					isGrounded = false;
					break;
				default:
					// The standing copy takes its sprite name and animation clip name from the
					// tag, so each enemy tag needs a matching "_Standing_1" sprite and clip.
					Transform standing = PoolManager.Pools["Spawner"].Spawn("EnemyStanding", this.selfTransform.position, this.selfTransform.rotation);
					standing.GetComponent<tk2dSprite>().SetSprite(atlases[atlasIndex], selfTransform.tag + "_Standing_1");
					standing.GetComponent<tk2dSpriteAnimator>().Play(selfTransform.tag);
					if(selfTransform.tag == "BlueMonster" || selfTransform.tag == "RedMonster")
					{
						standing.FindChild("Shadow").transform.localScale = new Vector3(1.2f, 1.2f, 1f);	
					}
					if(selfTransform.tag == "YellowMonster")
					{
						// Yellow's standing copy is set to y -5.12 instead of keeping the landing
						// height.
						standing.position = new Vector2(standing.position.x, -5.12f);
						standing.FindChild("Shadow").transform.localScale = new Vector3(0.6f, 0.6f, 1f);	
					}
					if(selfTransform.tag != "BlueMonster" && selfTransform.tag != "RedMonster" && selfTransform.tag != "YellowMonster")
					{
						standing.FindChild("Shadow").transform.localScale = new Vector3(1f, 1f, 1f);	
					}
					// The standing copy's shadow is pinned to y -5.5, the same height
					// ShadowMovement uses.
					standing.FindChild("Shadow").transform.position = new Vector3(selfTransform.position.x, -5.5f, 0f);
					if(selfTransform.tag != "YellowMonster")
					{
						// Parachute sits 1 above the body at full scale; YellowMonster gets 0.55
						// above at half scale.
						Transform para = PoolManager.Pools["Spawner"].Spawn("Parachute", new Vector3(selfTransform.position.x, selfTransform.position.y + 1f, 1f), selfTransform.rotation);
						para.localScale = new Vector3(1f, 1f, 1f);
					}
					else
					{
						Transform para = PoolManager.Pools["Spawner"].Spawn("Parachute", new Vector3(selfTransform.position.x, selfTransform.position.y + 0.55f, 1f), selfTransform.rotation);
						para.localScale = new Vector3(0.5f, 0.5f, 1f);
					}
					this.selfTransform.position = new Vector3(1000f, 1000f, 1f);
					PoolManager.Pools["Spawner"].Despawn(this.selfTransform);
					isGrounded = false;
					// Leaving the Gameplay scene stops Death, movement and further landing checks
					// in every Enemy_AI, since each is gated on that scene.
					GameManager.currentScene = CurrentScene.GameOver;
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// The shadow follows x at fixed y -5.5, shrinking as the object rises, with scale = base × (1
	/// − (y + 4.9) / 9.6) clamped to 0.1 to 1. At y = -4.9 it is full size, at y = 0 about 0.49,
	/// and at y = 4.7 it clamps to 0.1. Yellow uses base 0.6, so it reaches only 0.6 near the
	/// ground.
	/// </summary>
	void ShadowMovement()
	{
		switch(this.selfTransform.tag)
		{
		case "YellowMonster":
			shadowTransform.position = new Vector3(selfTransform.position.x, -5.5f, 0f);
			shadowTransform.localScale = new Vector3(0.6f * (1f - (selfTransform.position.y + 4.9f) / 9.6f), 
				0.6f * (1f - (selfTransform.position.y + 4.9f) / 9.6f), 1f);
			shadowTransform.localScale = new Vector3(Mathf.Clamp(shadowTransform.localScale.x, 0.1f, 1f), 
				Mathf.Clamp(shadowTransform.localScale.y, 0.1f, 1f), 1f);
			break;
		default:
			shadowTransform.position = new Vector3(selfTransform.position.x, -5.5f, 0f);
			shadowTransform.localScale = new Vector3(1f * (1f - (selfTransform.position.y + 4.9f) / 9.6f), 
				1f * (1f - (selfTransform.position.y + 4.9f) / 9.6f), 1f);
			shadowTransform.localScale = new Vector3(Mathf.Clamp(shadowTransform.localScale.x, 0.1f, 1f), 
				Mathf.Clamp(shadowTransform.localScale.y, 0.1f, 1f), 1f);
			break;
		}
	}
	
	/// <summary>
	/// Only colliders tagged "Player" matter. didHit and attackDirection update on every such
	/// contact, even inside the 0.29 s hit cooldown.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player")
		{
			MainController.didHit = true;
			// A player x-scale of exactly 1 counts as "Left"; any other value, such as a mirrored
			// -1, counts as "Right".
			if(MainController.selfTransform.localScale.x == 1f)
			{
				attackDirection = "Left";
			}
			else
			{
				attackDirection = "Right";
			}
			// At most one counted hit per 0.29 s of contact, since attackDelay is reset after each
			// counted hit. For example, BlueMonster's 3 health takes three spaced hits normally
			// but one hit during the ultimate.
			if(this.attackDelay >= 0.29f)
			{
				switch(GameManager.powerUpUltimateCounter)
				{
				// Normal mode: each counted hit removes 1 health.
				case "0":
					if(col.name == "Shuriken")
					{
						this.health--;
					}
					else
					{
						this.health--;
					}
					break;
				case "1":
					// Ultimate mode removes 4 health per hit and plays a size-specific hit clip.
					this.health -= 4;
					switch(selfTransform.tag)
					{
					case "BlueMonster":
						this.animation.Play("Enemy_Big_2_Hit");
						break;
					case "RedMonster":
						this.animation.Play("Enemy_Big_Hit");
						break;
					case "YellowMonster":
						this.animation.Play("Enemy_Tiny_Hit");
						break;
					default:
						this.animation.Play("Enemy_Small_Hit");
						break;
					}
					break;
				}
				this.attackDelay = 0f;
				// Surviving Blue or Red monsters play their hit clip, set audio cue "1" and spill
				// 10 to 30 blood sprites, since the int upper bound is excluded. A killing hit
				// leaves the rest to Death on the next Update.
				if(this.health > 0)
				{
					if(selfTransform.tag == "BlueMonster")
					{
						this.animation.Play("Enemy_Big_2_Hit");
						GameManager.audioCounter_2 = "1";
					}
					if(selfTransform.tag == "RedMonster")
					{
						this.animation.Play("Enemy_Big_Hit");
						GameManager.audioCounter_2 = "1";
					}
					int randomBlood = Random.Range(10, 31);
					if(selfTransform.tag == "BlueMonster" || selfTransform.tag == "RedMonster")
					{
						for(int i=0; i<randomBlood; i++)
						{
							float randomScale = Random.Range(0.5f, 2f);
							float randomX = selfTransform.position.x + Random.Range(-0.07f, 0.07f);
							float randomY = selfTransform.position.y + Random.Range(-1f, 0f);
							Transform blood = PoolManager.Pools["Spawner"].Spawn("Blood", new Vector3(randomX, randomY, 0f), Quaternion.Euler(Vector3.zero));
							blood.localScale = new Vector3(randomScale, randomScale, 1f);
							blood.rotation = Quaternion.Euler(new Vector3(0f, 0f, Random.Range(0f, 360f)));
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Hides the shadow at spawn and again after the 0.1 s wait. The tag is read only after the
	/// wait, so a tag set right after spawning is the one used. Each tag then sets its health,
	/// atlas, walk speed, gravity and collider size. For example, RedMonster gets 3 health, atlas
	/// 1, speed 0.5 to 1 and gravity -0.7 to -0.5. Tags not listed keep the previous spawn's values
	/// and the health of 1 from OnSpawned.
	/// </summary>
	private IEnumerator SetUpByTag()
	{
		shadowTransform.position = new Vector3(selfTransform.position.x, -5.5f, 0f);
		shadowTransform.localScale = Vector3.zero;
		yield return new WaitForSeconds(0.1f);
		shadowTransform.position = new Vector3(selfTransform.position.x, -5.5f, 0f);
		shadowTransform.localScale = Vector3.zero;
		switch(selfTransform.tag)
		{
		case "GreenNinja":
			health = 1;
			atlasIndex = 0;
			walkSpeed = 0.1f;
			gravity = Random.Range(-1f, -0.8f);
			selfController.radius = 0.3f;
			selfController.height = 1.1f;
			break;
		case "PurpleNinja":
			health = 1;
			atlasIndex = 0;
			walkSpeed = 0.1f;
			gravity = Random.Range(-2f, -1.8f);
			selfController.radius = 0.3f;
			selfController.height = 1.1f;
			break;
		case "BrownNinja":
			health = 1;
			atlasIndex = 0;
			walkSpeed = Random.Range(1f, 1.5f);
			gravity = Random.Range(-1f, -0.8f);
			selfController.radius = 0.3f;
			selfController.height = 1.1f;
			break;
		case "PinkNinja":
			health = 1;
			atlasIndex = 0;
			walkSpeed = Random.Range(2f, 2.5f);
			gravity = Random.Range(-2f, -1.8f);
			selfController.radius = 0.3f;
			selfController.height = 1.1f;
			break;
		case "BlueMonster":
			health = 3;
			atlasIndex = 1;
			walkSpeed = 0.1f;
			gravity = Random.Range(-0.7f, -0.5f);
			selfController.radius = 0.3f;
			selfController.height = 1.37f;
			break;
		case "RedMonster":
			health = 3;
			atlasIndex = 1;
			walkSpeed = Random.Range(0.5f, 1f);
			gravity = Random.Range(-0.7f, -0.5f);
			selfController.radius = 0.3f;
			selfController.height = 1.37f;
			break;
		case "YellowMonster":
			health = 1;
			atlasIndex = 1;
			walkSpeed = 0.1f;
			gravity = -3.25f;
			selfController.radius = 0.18f;
			selfController.height = 0.83f;
			break;
		case "PowerUp_Shuriken":
			health = 1;
			atlasIndex = 0;
			walkSpeed = Random.Range(2f, 2.5f);
			gravity = Random.Range(-2f, -1.5f);
			selfController.radius = 0.3f;
			selfController.height = 0.9f;
			break;
		case "PowerUp_Slow":
			health = 1;
			atlasIndex = 0;
			walkSpeed = Random.Range(2f, 2.5f);
			gravity = Random.Range(-2f, -1.5f);
			selfController.radius = 0.3f;
			selfController.height = 1f;
			break;
		case "PowerUp_SpeedUp":
			health = 1;
			atlasIndex = 0;
			walkSpeed = Random.Range(2f, 2.5f);
			gravity = Random.Range(-2f, -1.5f);
			selfController.radius = 0.3f;
			selfController.height = 1f;
			break;
		case "PowerUp_Ultimate":
			health = 1;
			atlasIndex = 0;
			walkSpeed = Random.Range(2f, 2.5f);
			gravity = Random.Range(-2f, -1.5f);
			selfController.radius = 0.2f;
			selfController.height = 0f;
			break;
		}
	}
}
