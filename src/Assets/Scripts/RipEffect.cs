/*
 * Moves a pooled falling piece whose tag picks nearly every setting: collider shape, horizontal
 * drift, tilt or spin, the sprite range of its debris and the box in which that debris appears.
 * Each frame Update reapplies the tag's settings, adds gravity to vSpeed and moves the piece
 * through the CharacterController. When it enters a collider named BodyPartTrigger, ParticleEffect
 * spawns a random number of sprite fragments around it from the Spawner pool, and only then is the
 * object despawned. Awake caches components, and OnSpawned restores starting values whenever the
 * pool hands the object out again.
 */
using UnityEngine;
using PathologicalGames;

public class RipEffect : MonoBehaviour {

	/// <summary>
	/// Collider and mover in one; its center, radius and height are rewritten every frame from the
	/// tag.
	/// </summary>
	private CharacterController selfController;
	private Transform selfTransform;

	/// <summary>
	/// x is the horizontal drift in units per second set by the tag; y is overwritten each frame
	/// with vSpeed just before Move.
	/// </summary>
	private Vector3 moveDirection;
	private float gravity;
	/// <summary>
	/// Vertical speed, starting at 0 and falling by gravity per second, so after 0.5 s it is -5.
	/// </summary>
	private float vSpeed;

	private float movementTimer;

	/// <summary>
	/// Offsets from this object's position within which ParticleEffect places each fragment; Awake
	/// and OnSpawned set the default box, and the Y_ tags overwrite it in Update.
	/// </summary>
	private float bodyPartMinX;
	private float bodyPartMaxX;
	private float bodyPartMinY;
	private float bodyPartMaxY;

	/// <summary>
	/// Number of fragments spawned on trigger; the int overload of Random.Range excludes its max,
	/// so this is 5 to 10.
	/// </summary>
	private int randomParticleCount;

	public GameObject bodyPart;

	/// <summary>
	/// Read only by the tags without Left or Right in their name; "Left" or "Right" picks drift and
	/// rotation, and any other value changes neither.
	/// </summary>
	public string attackDirection;

	/// <summary>
	/// Suffix of the fragment sprite name; held as a float but drawn from int ranges, so it prints
	/// as a whole number such as 20.
	/// </summary>
	private float randomSprite;

	// Use this for initialization
	void Awake () {
		// Caches the controller and transform that Update and ParticleEffect use on every call.
		selfController = GetComponent<CharacterController>();
		selfTransform = transform;

		moveDirection = Vector3.zero;

		randomParticleCount = Random.Range(5, 11);

		gravity = 10;
		vSpeed = 0;

		bodyPartMinX = 0.2f;
		bodyPartMaxX = 0.35f;
		bodyPartMinY = -0.8f;
		bodyPartMaxY = 0.3f;
	}

	/// <summary>
	/// Called by the pool on reuse; repeats Awake's resets so a recycled object starts at rest,
	/// with a fresh fragment count and the default fragment box that a Y_ tag may have changed.
	/// </summary>
	void OnSpawned() {
		moveDirection = Vector3.zero;

		randomParticleCount = Random.Range(5, 11);
		
		gravity = 10;
		vSpeed = 0;
		
		bodyPartMinX = 0.2f;
		bodyPartMaxX = 0.35f;
		bodyPartMinY = -0.8f;
		bodyPartMaxY = 0.3f;
	}

	// Update is called once per frame
	void Update () {
		// Settings are applied every frame rather than once, so a tag change takes effect on the
		// next frame; a tag with no case keeps the last collider and drift and only falls.
		switch (selfTransform.tag) {
		case "ShurikenLeft":
			randomSprite = Random.Range(19, 22);

			selfController.center = new Vector3 (0.15f, 0, 0);
			selfController.radius = 0.2f;
			selfController.height = 0.5f;

			// Negative x drifts left at 0.8 units per second once Move scales it by deltaTime.
			moveDirection.x = -0.8f;

			// Lerp with deltaTime as t closes that fraction of the remaining gap each frame, about
			// 1/60 at 60 fps, so the tilt toward 50 degrees eases out and slows as it nears.
			selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, 50)), Time.deltaTime);
			break;
		case "ShurikenRight":
			randomSprite = Random.Range(19, 22);

			selfController.center = new Vector3 (0, -0.1f, 0);
			selfController.radius = 0.2f;
			selfController.height = 0.5f;
			
			moveDirection.x = 0.8f;
			
			selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, -50)), Time.deltaTime);
			break;
		case "SlowLeft":
			randomSprite = Random.Range(22, 25);

			selfController.center = new Vector3 (0.05f, 0, 0);
			selfController.radius = 0.1f;
			selfController.height = 1f;

			moveDirection.x = -0.8f;
			
			selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, 50)), Time.deltaTime);
			break;
		case "SlowRight":
			randomSprite = Random.Range(22, 25);

			selfController.center = new Vector3 (-0.12f, 0, 0);
			selfController.radius = 0.1f;
			selfController.height = 1f;
			
			moveDirection.x = 0.8f;
			
			selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, -50)), Time.deltaTime);
			break;
		case "SpeedUpLeft":
			randomSprite = Random.Range(25, 28);

			selfController.center = new Vector3 (0.15f, 0, 0);
			selfController.radius = 0.1f;
			selfController.height = 1f;

			moveDirection.x = -0.8f;
			
			selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, 50)), Time.deltaTime);
			break;
		case "SpeedUpRight":
			randomSprite = Random.Range(25, 28);

			selfController.center = new Vector3 (-0.05f, 0, 0);
			selfController.radius = 0.1f;
			selfController.height = 1f;
			
			moveDirection.x = 0.8f;
			
			selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, -50)), Time.deltaTime);
			break;
		case "UltimateLeft":
			randomSprite = Random.Range(28, 31);

			selfController.center = Vector3.zero;
			selfController.radius = 0.2f;
			selfController.height = 0;

			moveDirection.x = -0.8f;

			selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, 50)), Time.deltaTime);
			break;
		case "UltimateRight":
			randomSprite = Random.Range(28, 31);

			selfController.center = Vector3.zero;
			selfController.radius = 0.2f;
			selfController.height = 0;
			
			moveDirection.x = 0.8f;
			
			selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, -50)), Time.deltaTime);
			break;
		case "BodyPartLeft":
			randomSprite = Random.Range(1, 16);

			selfController.center = new Vector3 (0.31f, -0.24f, 0);
			selfController.radius = 0.2f;
			selfController.height = 1.25f;

			moveDirection.x = -0.8f;

			selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, 50)), Time.deltaTime);
			break;
		case "Y_BodyPartLeft":
			randomSprite = Random.Range(1, 16);
			
			selfController.center = new Vector3 (0.15f, -0.15f, 0);
			selfController.radius = 0.08f;
			selfController.height = 0.83f;
			
			moveDirection.x = -0.8f;
			
			// Y_ variants replace the fragment spawn box; these values stay until OnSpawned resets
			// them.
			bodyPartMinX = 0.1f;
			bodyPartMaxX = 0.2f;
			bodyPartMinY = -0.55f;
			bodyPartMaxY = 0.2f;
			
			selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, 50)), Time.deltaTime);
			break;
		case "BodyPartRight":
			randomSprite = Random.Range(1, 16);

			selfController.center = new Vector3 (-0.23f, -0.19f, 0);
			selfController.radius = 0.19f;
			selfController.height = 1.09f;
			
			moveDirection.x = 0.8f;
			
			selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, -50)), Time.deltaTime);
			break;
		case "Y_BodyPartRight":
			randomSprite = Random.Range(1, 16);
			
			selfController.center = new Vector3 (-0.15f, -0.15f, 0);
			selfController.radius = 0.08f;
			selfController.height = 0.83f;
			
			moveDirection.x = 0.8f;
			
			bodyPartMinX = -0.2f;
			bodyPartMaxX = -0.05f;
			bodyPartMinY = -0.55f;
			bodyPartMaxY = 0.2f;
			
			selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, -50)), Time.deltaTime);
			break;
		case "BodyPartUpperBodyLeft":
			randomSprite = Random.Range(1, 16);

			selfController.center = new Vector3 (0.27f, -0.24f, 0);
			selfController.radius = 0.2f;
			selfController.height = 0.7f;

			moveDirection.x = -0.8f;
			
			selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, 50)), Time.deltaTime);
			break;
		case "Y_BodyPartUpperBodyLeft":
			randomSprite = Random.Range(1, 16);
			
			selfController.center = new Vector3 (0.15f, -0.15f, 0);
			selfController.radius = 0.15f;
			selfController.height = 0.53f;
			
			moveDirection.x = -0.8f;
			
			bodyPartMinX = -0.01f;
			bodyPartMaxX = -0.3f;
			bodyPartMinY = -0.32f;
			bodyPartMaxY = 0.03f;
			
			selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, 50)), Time.deltaTime);
			break;
		case "BodyPartLowerBodyRight":
			randomSprite = Random.Range(1, 16);

			selfController.center = new Vector3 (-0.23f, -0.5f, 0);
			selfController.radius = 0.2f;
			selfController.height = 0.8f;

			moveDirection.x = 0.8f;
			
			selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, -50)), Time.deltaTime);
			break;
		case "Y_BodyPartLowerBodyRight":
			randomSprite = Random.Range(1, 16);
			
			selfController.center = new Vector3 (-0.175f, -0.37f, 0);
			selfController.radius = 0.1f;
			selfController.height = 0.4f;
			
			moveDirection.x = 0.8f;
			
			bodyPartMinX = -0.25f;
			bodyPartMaxX = -0.08f;
			bodyPartMinY = -0.55f;
			bodyPartMaxY = -0.13f;
			
			selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, -50)), Time.deltaTime);
			break;
		case "BodyPartUpperBodyRight":
			randomSprite = Random.Range(1, 16);

			selfController.center = new Vector3 (-0.27f, -0.24f, 0);
			selfController.radius = 0.2f;
			selfController.height = 0.7f;
			
			moveDirection.x = 0.8f;
			
			selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, -50)), Time.deltaTime);
			break;
		case "Y_BodyPartUpperBodyRight":
			randomSprite = Random.Range(1, 16);
			
			selfController.center = new Vector3 (-0.15f, -0.16f, 0);
			selfController.radius = 0.15f;
			selfController.height = 0.4f;
			
			moveDirection.x = 0.8f;
			
			bodyPartMinX = -0.3f;
			bodyPartMaxX = 0f;
			bodyPartMinY = -0.3f;
			bodyPartMaxY = 0.03f;
			
			selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, -50)), Time.deltaTime);
			break;
		case "BodyPartLowerBodyLeft":
			randomSprite = Random.Range(1, 16);

			selfController.center = new Vector3 (0.23f, -0.5f, 0);
			selfController.radius = 0.2f;
			selfController.height = 0.8f;

			moveDirection.x = -0.8f;
			
			selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, 50)), Time.deltaTime);
			break;
		case "Y_BodyPartLowerBodyLeft":
			randomSprite = Random.Range(1, 16);
			
			selfController.center = new Vector3 (0.17f, -0.33f, 0);
			selfController.radius = 0.12f;
			selfController.height = 0.53f;
			
			moveDirection.x = -0.8f;
			
			bodyPartMinX = 0.07f;
			bodyPartMaxX = 0.25f;
			bodyPartMinY = -0.15f;
			bodyPartMaxY = -0.55f;
			
			selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, 50)), Time.deltaTime);
			break;
		case "BodyPartUpperBody":
			randomSprite = Random.Range(1, 16);

			selfController.center = new Vector3 (0, -0.24f, 0);
			selfController.radius = 0.2f;
			selfController.height = 0.8f;

			// Direction comes from attackDirection here instead of the tag; a value other than
			// "Left" or "Right" leaves x at its last value, zero right after spawning, and skips
			// rotation.
			switch (attackDirection) {
			case "Left":
				moveDirection.x = -0.8f;
				
				selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, 50)), Time.deltaTime);
				break;
			case "Right":
				moveDirection.x = 0.8f;
				
				selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, -50)), Time.deltaTime);
				break;
			}
			
			break;
		case "Y_BodyPartUpperBody":
			randomSprite = Random.Range(1, 16);
			
			selfController.center = new Vector3 (0, -0.15f, 0);
			selfController.radius = 0.15f;
			selfController.height = 0.53f;
			
			switch (attackDirection) {
			case "Left":
				moveDirection.x = -0.8f;
				
				selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, 50)), Time.deltaTime);
				break;
			case "Right":
				moveDirection.x = 0.8f;
				
				selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, -50)), Time.deltaTime);
				break;
			}

			bodyPartMinX = -0.1f;
			bodyPartMaxX = 0.1f;
			bodyPartMinY = -0.37f;
			bodyPartMaxY = 0.05f;
			
			break;
		case "BodyPartLowerBody":
			randomSprite = Random.Range(1, 16);

			selfController.center = Vector3.zero;
			selfController.radius = 0.25f;
			selfController.height = 0.5f;

			switch (attackDirection) {
			case "Left":
				// Unlike the upper-body pieces, "Left" here sends the piece right (+x) and tilts
				// it toward -50 degrees.
				moveDirection.x = 0.8f;
				
				selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, -50)), Time.deltaTime);
				break;
			case "Right":
				moveDirection.x = -0.8f;
				
				selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, 50)), Time.deltaTime);
				break;
			}
			
			break;
		case "Y_BodyPartLowerBody":
			randomSprite = Random.Range(1, 16);
			
			selfController.center = Vector3.zero;
			selfController.radius = 0.1f;
			selfController.height = 0.4f;
			
			switch (attackDirection) {
			case "Left":
				moveDirection.x = 0.8f;
				
				selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, -50)), Time.deltaTime);
				break;
			case "Right":
				moveDirection.x = -0.8f;
				
				selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, 50)), Time.deltaTime);
				break;
			}

			bodyPartMinX = -0.1f;
			bodyPartMaxX = 0.1f;
			bodyPartMinY = -0.35f;
			bodyPartMaxY = 0f;

			break;
		case "BodyPartHead":
			randomSprite = Random.Range(1, 16);

			selfController.center = Vector3.zero;
			selfController.radius = 0.2f;
			selfController.height = 0;

			switch (attackDirection) {
			case "Left":
				// Head pieces drift faster, at 1 unit per second, and spin without limit at 500
				// degrees per second instead of easing to a fixed tilt.
				moveDirection.x = -1;

				selfTransform.Rotate (new Vector3 (0, 0, 500) * Time.deltaTime);
				break;
			case "Right":
				moveDirection.x = 1;

				selfTransform.Rotate (new Vector3 (0, 0, -500) * Time.deltaTime);
				break;
			}
			
			break;

		case "Y_BodyPartHead":
			randomSprite = Random.Range(1, 16);
			
			selfController.center = Vector3.zero;
			selfController.radius = 0.17f;
			selfController.height = 0.35f;
			
			switch (attackDirection) {
			case "Left":
				moveDirection.x = -1;
				
				selfTransform.Rotate (new Vector3 (0, 0, 500) * Time.deltaTime);
				break;
			case "Right":
				moveDirection.x = 1;
				
				selfTransform.Rotate (new Vector3 (0, 0, -500) * Time.deltaTime);
				break;
			}

			bodyPartMinX = -0.15f;
			bodyPartMaxX = 0.15f;
			bodyPartMinY = -0.15f;
			bodyPartMaxY = 0.15f;
			
			break;
		case "BodyPartBody":
			randomSprite = Random.Range(1, 16);

			selfController.center = new Vector3 (0, -0.46f, 0);
			selfController.radius = 0.2f;
			selfController.height = 0.9f;

			switch (attackDirection) {
			case "Left":
				moveDirection.x = 0.8f;
				
				selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, -50)), Time.deltaTime);
				break;
			case "Right":
				moveDirection.x = -0.8f;
				
				selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, 50)), Time.deltaTime);
				break;
			}
			
			break;
		case "Y_BodyPartBody":
			randomSprite = Random.Range(1, 16);
			
			selfController.center = new Vector3 (0, -0.46f, 0);
			selfController.radius = 0.1f;
			selfController.height = 0.57f;
			
			switch (attackDirection) {
			case "Left":
				moveDirection.x = 0.8f;
				
				selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, -50)), Time.deltaTime);
				break;
			case "Right":
				moveDirection.x = -0.8f;
				
				selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0, 0, 50)), Time.deltaTime);
				break;
			}

			bodyPartMinX = -0.09f;
			bodyPartMaxX = 0.09f;
			bodyPartMinY = -0.5f;
			bodyPartMaxY = -0.02f;
			
			break;
		}

		// vSpeed is only reset in Awake and OnSpawned, so it keeps growing more negative: -10
		// after 1 s, -20 after 2 s.
		vSpeed -= gravity * Time.deltaTime;

		moveDirection.y = vSpeed;
		// Move takes a displacement, hence the deltaTime scale; the controller stops the motion
		// against solid colliders.
		selfController.Move(moveDirection * Time.deltaTime);
	}

	/// <summary>
	/// Scatters fragments around this object's current position; OnTriggerEnter runs it before
	/// Despawn so the position is still the point of contact.
	/// </summary>
	private void ParticleEffect() {
		for (int i = 0; i < randomParticleCount; i++) {
			// The sprite is drawn again for each fragment, so pieces of one burst can show
			// different sprites from the tag's range, which matches the range Update uses.
			switch (selfTransform.tag) {
			case "ShurikenLeft":
				randomSprite = Random.Range(19, 22);
				break;
			case "ShurikenRight":
				randomSprite = Random.Range(19, 22);
				break;
			case "SlowLeft":
				randomSprite = Random.Range(22, 25);
				break;
			case "SlowRight":
				randomSprite = Random.Range(22, 25);
				break;
			case "SpeedUpLeft":
				randomSprite = Random.Range(25, 28);
				break;
			case "SpeedUpRight":
				randomSprite = Random.Range(25, 28);
				break;
			case "UltimateLeft":
				randomSprite = Random.Range(28, 31);
				break;
			case "UltimateRight":
				randomSprite = Random.Range(28, 31);
				break;
			case "BodyPartLeft":
				randomSprite = Random.Range(1, 16);
				break;
			case "Y_BodyPartLeft":
				randomSprite = Random.Range(1, 16);
				break;
			case "BodyPartRight":
				randomSprite = Random.Range(1, 16);
				break;
			case "Y_BodyPartRight":
				randomSprite = Random.Range(1, 16);
				break;
			case "BodyPartUpperBodyLeft":
				randomSprite = Random.Range(1, 16);
				break;
			case "Y_BodyPartUpperBodyLeft":
				randomSprite = Random.Range(1, 16);
				break;
			case "BodyPartLowerBodyRight":
				randomSprite = Random.Range(1, 16);
				break;
			case "Y_BodyPartLowerBodyRight":
				randomSprite = Random.Range(1, 16);
				break;
			case "BodyPartUpperBodyRight":
				randomSprite = Random.Range(1, 16);
				break;
			case "Y_BodyPartUpperBodyRight":
				randomSprite = Random.Range(1, 16);
				break;
			case "BodyPartLowerBodyLeft":
				randomSprite = Random.Range(1, 16);
				break;
			case "Y_BodyPartLowerBodyLeft":
				randomSprite = Random.Range(1, 16);
				break;
			case "BodyPartUpperBody":
				randomSprite = Random.Range(1, 16);
				break;
			case "Y_BodyPartUpperBody":
				randomSprite = Random.Range(1, 16);
				break;
			case "BodyPartLowerBody":
				randomSprite = Random.Range(1, 16);
				break;
			case "Y_BodyPartLowerBody":
				randomSprite = Random.Range(1, 16);
				break;
			case "BodyPartHead":
				randomSprite = Random.Range(1, 16);
				break;
			case "Y_BodyPartHead":
				randomSprite = Random.Range(1, 16);
				break;
			case "BodyPartBody":
				randomSprite = Random.Range(1, 16);
				break;
			case "Y_BodyPartBody":
				randomSprite = Random.Range(1, 16);
				break;
			}

			// Float Random.Range includes both ends; with the default box x lies 0.2 to 0.35 right
			// of this object and y from 0.8 below to 0.3 above.
			float posX = selfTransform.position.x + Random.Range(bodyPartMinX, bodyPartMaxX);
			float posY = selfTransform.position.y + Random.Range(bodyPartMinY, bodyPartMaxY);

			// Fragments come from the Spawner pool this object also returns to, placed on z = 0
			// with no rotation and then given a random angle.
			Transform effectPart = PoolManager.Pools["Spawner"].Spawn("BodyPart", new Vector3(posX, posY, 0), Quaternion.Euler(Vector3.zero));
			// The name joins the prefix and the drawn number, e.g. 20 gives "BodyPart_20".
			effectPart.GetComponent<tk2dSprite>().SetSprite("BodyPart_" + randomSprite);
			effectPart.transform.rotation = Quaternion.Euler(new Vector3(0, 0, Random.Range(0f, 360f)));
		}
	}

	/// <summary>
	/// Only a collider named exactly BodyPartTrigger ends the piece; other trigger contacts are
	/// ignored.
	/// </summary>
	void OnTriggerEnter(Collider col) {
		if (col.name == "BodyPartTrigger") {
			ParticleEffect();

			// Despawn hands the object back to the pool instead of destroying it, so OnSpawned
			// resets it for its next use.
			PoolManager.Pools["Spawner"].Despawn(selfTransform);
		}
	}
}
