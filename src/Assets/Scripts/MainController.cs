/*
 * Drives the player character each physics step. In normal mode it wraps the character across the
 * screen edges, bounces it on every landing, steers it by device tilt, switches attack hit boxes
 * by animation frame, checks for broken combos and makes a shadow follow and shrink with height.
 * When GameManager.powerUpUltimateCounter is "1" it runs the ultimate sweep instead. FixedUpdate
 * picks the mode and calls the steps in a fixed order. Attacks start only through the public
 * TouchControl, which resets the timers that AttackDetection and ComboDetection read, while state
 * is shared with GameManager through static fields.
 */
using UnityEngine;

public class MainController : MonoBehaviour
{
	//controllers
	private CharacterController selfController;

	//transforms
	public static Transform selfTransform;
	/// <summary>
	/// Second sprite that plays the same Jump and Attack animations; ScreenEdge shows it on the
	/// opposite side near an edge and Ultimate hides it.
	/// </summary>
	public Transform childTransform;
	/// <summary>
	/// Shadow under the character; ShadowMovement keeps its x in line and scales it by height.
	/// </summary>
	public Transform shadowTransform;
	/// <summary>
	/// Shadow for the edge copy, shown and hidden together with childTransform.
	/// </summary>
	public Transform shadowChildTransform;

	//movement variables
	private Vector3 moveDirection;
	/// <summary>
	/// Normal values are gravity 10 and jumpSpeed 14; the speed-up power-up raises both to 20 while
	/// it is on.
	/// </summary>
	private float gravity;
	private float jumpSpeed;
	/// <summary>
	/// Vertical speed integrated by BasicMovement and set to jumpSpeed on every landing, which
	/// keeps the character bouncing.
	/// </summary>
	private float vSpeed;
	private float walkSpeed;

	//attack variables
	private float attackDelay;
	/// <summary>
	/// Seconds since the last attack; ComboDetection judges the hit once this reaches 0.284.
	/// </summary>
	private float comboTimer;
	/// <summary>
	/// Cleared by each attack; if it is still false when ComboDetection checks, the combo counts as
	/// broken.
	/// </summary>
	public static bool didHit;
	/// <summary>
	/// Set by TouchControl and cleared after the combo check, so each attack is judged once.
	/// </summary>
	private bool didAttack;

	//sprite animator
	private tk2dSpriteAnimator selfAnimator;

	/// <summary>
	/// Local x offset of the edge copy; edgeLimit is where the character wraps and edgePosition
	/// where it reappears on the other side, all three scaled by the screen aspect in Start.
	/// </summary>
	private float childPosition;
	private float edgeLimit;
	private float edgePosition;

	/// <summary>
	/// Hit boxes come in pairs, hitBox_n and hitBox_n_1, that are always switched together.
	/// </summary>
	public GameObject hitBox_1;
	public GameObject hitBox_2;
	public GameObject hitBox_3;
	public GameObject hitBox_4;
	public GameObject hitBox_5;
	public GameObject hitBox_1_1;
	public GameObject hitBox_2_1;
	public GameObject hitBox_3_1;
	public GameObject hitBox_4_1;
	public GameObject hitBox_5_1;

	/// <summary>
	/// Index 0 holds the NormalScreen sprites and index 1 the WideScreen sprites for the combo
	/// effect.
	/// </summary>
	public tk2dSpriteCollectionData[] atlases;

	//ultimate variables
	private string ultimateCounter;
	/// <summary>
	/// ultimateCounter steps the ultimate through "0" to "3"; originalPos is saved on each normal
	/// gameplay step, and a cancelled ultimate puts the character back there.
	/// </summary>
	private Vector3 originalPos;

	//original value
	private float shadowX;
	/// <summary>
	/// Facing is stored as the sign of localScale.x: selfX faces one way and -selfX the other, and
	/// ScreenEdge compares against it to place the copy.
	/// </summary>
	private float selfX;

	//audio
	public AudioClip[] soundEffects;
	/// <summary>
	/// soundEffects must hold at least two clips, since every pick uses Random.Range(0, 2), which
	/// returns 0 or 1.
	/// </summary>
	public AudioSource audioPlayer;

	void Start ()
	{
		// Start runs after OnEnable on the first enable, so the movement values below are set a
		// second time here.
		selfTransform = this.transform;
		selfAnimator = GetComponent<tk2dSpriteAnimator>();
		selfController = GetComponent<CharacterController>();

		//movement values
		moveDirection = Vector3.zero;
		gravity = 10.0f;
		jumpSpeed = 14f;
		vSpeed = 0;
		walkSpeed = 10.0f;

		attackDelay = 0.29f;

		ultimateCounter = "0";

		// Ratio of the 1.775 reference to the screen's height over width; a 1080 by 1920 portrait
		// screen gives 1.775 / 1.778, about 0.998, so the offsets stay close to their base values.
		float aspect = 1.775f / ((float)Screen.height / Screen.width);

		//reset local scale
		selfTransform.localScale = new Vector3(1f / selfTransform.root.localScale.x, selfTransform.localScale.y, selfTransform.localScale.z);
		// Each x scale is set to the reciprocal of its root's x scale, dividing out the root's
		// horizontal stretch; y and z are copied from the character.
		shadowTransform.localScale = new Vector3(1f / shadowTransform.root.localScale.x, selfTransform.localScale.y, selfTransform.localScale.z);
		shadowChildTransform.localScale = new Vector3(1f / shadowChildTransform.root.localScale.x, selfTransform.localScale.y, selfTransform.localScale.z);

		//original value
		shadowX = shadowTransform.localScale.x;
		// Captured after the reset, so flips and edge limits use the corrected scale.
		selfX = selfTransform.localScale.x;

		// With aspect 1 and selfX 1, the copy offset is 6.4, the wrap point 3.53 and the reappear
		// point 2.87, so a wrapped character lands 0.66 inside the opposite limit.
		childPosition = 6.4f * aspect;
		edgeLimit = 3.53f * aspect * selfX;
		edgePosition = 2.87f * aspect * selfX;
	}

	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime returns the fixed step, so every timer and movement here
	/// advances by that step.
	/// </summary>
	void FixedUpdate ()
	{	//update when normal only
		switch(GameManager.powerUpUltimateCounter)
		{
		case "0":
			
			//wall detection
			ScreenEdge();

			// ScreenEdge runs before this check, so wrapping works in every scene while the rest
			// runs only in gameplay.
			if (GameManager.currentScene == CurrentScene.Gameplay)
			{	//original position
				// Order matters: AttackDetection reads the current frame before BasicMovement can
				// restart Jump on landing, and ShadowMovement uses the position just moved to.
				originalPos = selfTransform.localPosition;

				//attack delay
				attackDelay += Time.deltaTime;

				//attack detection
				AttackDetection();

				//combo checking
				ComboDetection();

				//basic movement
				BasicMovement();

				//shadow movement
				ShadowMovement();
			}
			break;

		// Ultimate replaces all normal steps, so no gravity, tilt input or wrapping applies while
		// it runs.
		case "1":

			//ultimate power up
			Ultimate();

			break;
		}
	}

	/// <summary>
	/// Setting vSpeed to jumpSpeed starts the character with a jump each time it is enabled and
	/// drops any speed-up values left over.
	/// </summary>
	void OnEnable ()
	{
		vSpeed = 0;
		gravity = 10.0f;
		jumpSpeed = 14f;
		vSpeed = jumpSpeed;
	}

	/// <summary>
	/// Horizontal speed comes from device tilt and vertical speed from integrated gravity;
	/// CharacterController.Move applies both, then a landing relaunches the jump.
	/// </summary>
	private void BasicMovement ()
	{
		//convert accelerometer to controler
		moveDirection = new Vector3(Input.acceleration.normalized.x, moveDirection.y, 0f);

		//prevent zero drift
		if (moveDirection.x > -0.1f && moveDirection.x < 0.1f)
		{
			// A normalized tilt within 0.1 of zero reads as no input, so the character holds still
			// and keeps its facing.
			moveDirection.x = 0f;
		}

		//flip the sprite depending on the x axis
		if (moveDirection.x < 0)
		{
			// Moving left uses +selfX and moving right uses -selfX, while zero input keeps the
			// current facing; both flips also reset y and z scale to 1.
			selfTransform.localScale = new Vector3(selfX, 1f, 1f);
		}
		if (moveDirection.x > 0)
		{
			selfTransform.localScale = new Vector3(-selfX, 1f, 1f);
		}

		// Example: a tilt x of 0.5 gives 5 units per second before Move multiplies by the step.
		moveDirection.x *= walkSpeed;

		//apply gravity and movement
		vSpeed -= gravity * Time.deltaTime;
		// The y kept from the last step is replaced here, so only vSpeed drives vertical motion.
		moveDirection.y = vSpeed;
		selfController.Move(moveDirection * Time.deltaTime);

		//check if character has grounded
		if (selfController.isGrounded)
		{
			// isGrounded reflects the Move just made, so a landing in this step sets the upward
			// speed for the next one.
			selfAnimator.Play("Jump");
			childTransform.GetComponent<tk2dSpriteAnimator>().Play("Jump");
			vSpeed = jumpSpeed;
		}

		switch (GameManager.powerUpSpeedUpCounter)
		{
		case "0":

			//restore to original gravity when the ultimate power is ready
			if (gravity != 10.0f && jumpSpeed != 14f && selfController.isGrounded)
			{
				// vSpeed 0 overrides the relaunch set above, so the character rests one step and
				// then bounces with the normal 14 at the next landing check.
				vSpeed = 0;
				gravity = 10.0f;
				jumpSpeed = 14f;
			}

			break;

		case "1": //speed up power up
			// Applied on every step while the power-up is on; bounce height drops from 14²/(2·10)
			// = 9.8 to 20²/(2·20) = 5 and air time from 2.8 s to 2 s.
			gravity = 20.0f;
			jumpSpeed = 20f;
			break;
		}
	}

	/// <summary>
	/// State machine keyed on ultimateCounter. States "0" and "2" jump to a random alive
	/// transform's height at x 10 or -10, and states "1" and "3" slide across until x reaches -8 or
	/// 8. Each pick removes that transform from GameManager.aliveTransform, and an empty list at
	/// any check cancels the ultimate.
	/// </summary>
	private void Ultimate ()
	{
		//disable child position to save cost
		childTransform.gameObject.SetActive(false);

		// Set again on every step of the ultimate.
		GameManager.didUsedUltimate = true;

		switch (ultimateCounter)
		{
		case "0":

			if (GameManager.aliveTransform.Count > 0)
			{	//random index
				// With int arguments Random.Range excludes the max, so any index from 0 to Count-1
				// can be chosen.
				int _random = Random.Range(0, GameManager.aliveTransform.Count);

				//set player position to the alive bugs
				selfTransform.localPosition = new Vector3(10f, GameManager.aliveTransform[_random].localPosition.y, 0);

				//flip self
				selfTransform.localScale = new Vector3(selfX, 1f, 1f);

				//to prevent repeated position, remove transform from the list
				GameManager.aliveTransform.RemoveAt(_random);

				//play audio
				audioPlayer.clip = soundEffects[Random.Range(0, 2)];
				audioPlayer.Play();

				//change the code to move backward mode
				ultimateCounter = "1";

				//bugs do ultimate animation
				selfAnimator.Play("Ultimate");
			}
			else
			{
				//cancel ultimate
				GameManager.powerUpUltimateCounter = "0";
				// Putting powerUpUltimateCounter back to "0" returns FixedUpdate to normal mode on
				// the next step, with the character at originalPos and the sequence ready to start
				// over.
				selfTransform.localPosition = originalPos;
				ultimateCounter = "0";

				//play reset
				selfAnimator.Play("Reset");
			}

			break;

		case "1":

			//move the bugs back
			selfController.Move(new Vector3(-1f * Time.deltaTime * 60, 0f, 0f));

			// Moves 60 units per second; with a 0.02 s step that is 1.2 units per step, so the 18
			// units from 10 to -8 take 15 steps.
			if (selfTransform.localPosition.x <= -8f)
			{	//check again for alive transform
				// Checked at the end of each sweep, so the sequence stops there once no targets
				// remain.
				if (GameManager.aliveTransform.Count > 0)
				{	//reached center, move on to second round
					ultimateCounter = "2";
				}
				else
				{	//cancel ultimate
					GameManager.powerUpUltimateCounter = "0";
					selfTransform.localPosition = originalPos;
					ultimateCounter = "0";

					//play reset
					selfAnimator.Play("Reset");
				}
			}

			break;

		case "2":

			// Mirror of state "0": enters from the left at x -10 facing -selfX and leads into the
			// rightward sweep of state "3".
			if (GameManager.aliveTransform.Count > 0)
			{	//random index
				int _random = Random.Range(0, GameManager.aliveTransform.Count);

				//set player position to the alive bugs
				selfTransform.localPosition = new Vector3(-10f, GameManager.aliveTransform[_random].localPosition.y, 0);

				//flip self
				selfTransform.localScale = new Vector3(-selfX, 1f, 1f);

				//to prevent repeated position, remove transform from the list
				GameManager.aliveTransform.RemoveAt(_random);

				//play audio
				audioPlayer.clip = soundEffects[Random.Range(0, 2)];
				audioPlayer.Play();

				//set back to forward mode
				ultimateCounter = "3";

				//bugs do ultimate animation
				selfAnimator.Play("Ultimate");
			}
			else
			{
				//cancel ultimate
				GameManager.powerUpUltimateCounter = "0";
				selfTransform.localPosition = originalPos;
				ultimateCounter = "0";

				//play reset
				selfAnimator.Play("Reset");
			}

			break;

		case "3":

			//move the bugs forward
			selfController.Move(new Vector3(1f * Time.deltaTime * 60, 0f, 0f));

			// Reaching x 8 with targets left loops back to state "0" for another pass from the
			// right.
			if (selfTransform.localPosition.x >= 8f)
			{	//check again for alive transform
				if (GameManager.aliveTransform.Count > 0)
				{	//reached center, move on to first round
					ultimateCounter = "0";
				}
				else
				{	//cancel ultimate
					GameManager.powerUpUltimateCounter = "0";
					selfTransform.localPosition = originalPos;
					ultimateCounter = "0";

					//play reset
					selfAnimator.Play("Reset");
				}
			}

			break;
		}
	}

	private void ShadowMovement ()
	{	//shadow X follows bug X
		// Only x follows the character. The scale factor is 1 - (y + 4.9) / 9.6: y = -4.9 gives
		// full size, y = 0 about 0.49, and y = 4.7 gives 0, which the clamp raises to 0.1. x is
		// clamped between 0.1 and shadowX, and y between 0.1 and 1.
		shadowTransform.localPosition = new Vector3(selfTransform.localPosition.x, shadowTransform.localPosition.y, 0f);

		//awful code that works, the shadow scale is measured according to the bug height
		shadowTransform.localScale = new Vector3(shadowX * (1f - (selfTransform.localPosition.y + 4.9f) / 9.6f),
		                                         1f * (1f - (selfTransform.localPosition.y + 4.9f) / 9.6f), 1f);

		//clamp the scale so everyone can see the queen bee getting small man..
		shadowTransform.localScale = new Vector3(Mathf.Clamp(shadowTransform.localScale.x, 0.1f, shadowX),
		                                         Mathf.Clamp(shadowTransform.localScale.y, 0.1f, 1f), 1f);
	}

	/// <summary>
	/// Judges each attack once, 0.284 s after TouchControl starts it; if didHit became true in that
	/// window the combo is kept.
	/// </summary>
	private void ComboDetection ()
	{	//combo timer
		comboTimer += Time.deltaTime;

		if (didAttack && comboTimer >= 0.284f)
		{	//reach delay time that is enough for the moment
			if (!didHit)
			{	//oops, broken combo
				// The effect shows only when there was a combo of at least 1 to lose; the reset
				// below happens either way.
				if (GameManager.combo >= 1)
				{	//spawn the broken effect
					// Spawned from the "Spawner" pool at the character, with a random tilt of -15
					// to 15 degrees around z.
					Transform comboTransform = PathologicalGames.PoolManager.Pools["Spawner"].Spawn("Combo", selfTransform.position,
					                                                                Quaternion.Euler (new Vector3(0, 0, Random.Range(-15f, 15f))));

					//update for sprites
					if (comboTransform.tag == "Untagged")
					{
						// GetComponentsInChildren also returns a tk2dSprite on the spawned root
						// itself; each updated sprite is tagged with the screen type, and the swap
						// runs only while the spawned instance is tagged Untagged.
						tk2dSprite[] comboSprites = comboTransform.GetComponentsInChildren<tk2dSprite>();

						// Screen types other than WideScreen and NormalScreen leave the sprites as
						// they are.
						switch (GameManager.screenType)
						{
						case "WideScreen":
							
							foreach (tk2dSprite comboSprite in comboSprites)
							{
								switch (comboSprite.name)
								{
								case "Base":
									// Base becomes ComboBase_<type>, letters become
									// <letter>_<type> with OO sharing O_, and any other name n
									// becomes n_Combo_<type>; a sprite named 5 on WideScreen gets
									// 5_Combo_WideScreen from atlases[1].
									comboSprite.SetSprite (atlases[1], "ComboBase_" + GameManager.screenType);
									break;

								case "OO":
									comboSprite.SetSprite (atlases[1], "O_" + GameManager.screenType);
									break;

								case "B":
									comboSprite.SetSprite (atlases[1], "B_" + GameManager.screenType);
									break;

								case "C":
									comboSprite.SetSprite (atlases[1], "C_" + GameManager.screenType);
									break;

								case "M":
									comboSprite.SetSprite (atlases[1], "M_" + GameManager.screenType);
									break;

								case "O":
									comboSprite.SetSprite (atlases[1], "O_" + GameManager.screenType);
									break;

								case "X":
									comboSprite.SetSprite (atlases[1], "X_" + GameManager.screenType);
									break;

								default:
									comboSprite.SetSprite (atlases[1], comboSprite.name + "_Combo_" + GameManager.screenType);
									break;
								}

								comboSprite.tag = GameManager.screenType;
							}
							
							break;

						case "NormalScreen":
							// Same name mapping as above, drawn from atlases[0].
							foreach (tk2dSprite comboSprite in comboSprites)
							{
								switch (comboSprite.name)
								{
								case "Base":
									comboSprite.SetSprite (atlases[0], "ComboBase_" + GameManager.screenType);
									break;

								case "OO":
									comboSprite.SetSprite (atlases[0], "O_" + GameManager.screenType);
									break;

								case "B":
									comboSprite.SetSprite (atlases[0], "B_" + GameManager.screenType);
									break;

								case "C":
									comboSprite.SetSprite (atlases[0], "C_" + GameManager.screenType);
									break;

								case "M":
									comboSprite.SetSprite (atlases[0], "M_" + GameManager.screenType);
									break;

								case "O":
									comboSprite.SetSprite (atlases[0], "O_" + GameManager.screenType);
									break;

								case "X":
									comboSprite.SetSprite (atlases[0], "X_" + GameManager.screenType);
									break;

								default:
									comboSprite.SetSprite (atlases[0], comboSprite.name + "_Combo_" + GameManager.screenType);
									break;
								}

								comboSprite.tag = GameManager.screenType;
							}
							break;
						}
					}

					//play the animation according to the screen selected
					comboTransform.animation.Play("ComboBroken_" + GameManager.screenType);
				}

				//reset combo -1 so when land it will turn to 0
				GameManager.combo = -1;
			}

			// Cleared whether or not the combo broke, so the check fires only once per attack.
			didAttack = false;
		}
	}

	/// <summary>
	/// Public entry for a tap. It starts an attack only in the air and at least 0.29 s after the
	/// previous one; attackDelay starts at 0.29, so the first tap is allowed at once.
	/// </summary>
	public void TouchControl ()
	{	//attack while in the air
		if (attackDelay >= 0.29f && !selfController.isGrounded)
		{
			audioPlayer.clip = soundEffects[Random.Range(0, 2)];
			audioPlayer.Play();

			// Cleared so ComboDetection sees a miss unless didHit is set again before its check.
			didHit = false;

			selfAnimator.Play("Attack");
			childTransform.GetComponent<tk2dSpriteAnimator>().Play("Attack");

			// Restarts the 0.29 s cooldown counted in FixedUpdate.
			attackDelay = 0f;

			//update combo
			didAttack = true;

			//reset combo timer
			comboTimer = 0f;
		}
	}

	/// <summary>
	/// Wraps the character horizontally: between 1 and edgeLimit on either side the copy is shown
	/// on the opposite side, and past edgeLimit the character moves to the opposite side at
	/// edgePosition.
	/// </summary>
	private void ScreenEdge()
	{
		if (selfTransform.localPosition.x > 1f)
		{	//character at the edge position
			if (selfTransform.localPosition.x < edgeLimit)
			{	//prepare to switch side
				childTransform.gameObject.SetActive(true);
				shadowChildTransform.gameObject.SetActive(true);

				//update child shadow position
				shadowChildTransform.localPosition = new Vector3(childTransform.position.x * selfX, -5.5f, 0f);
				
				//update child shadow scale
				shadowChildTransform.localScale = shadowTransform.localScale;
				
				// childPosition is in the character's local space, which flips with the sign of
				// localScale.x, so the sign is chosen by facing to put the copy on the same world
				// side for both facings.
				if (selfTransform.localScale.x == -selfX)
				{
					childTransform.localPosition = new Vector3(childPosition, 0, 0);
				}
				else
				{
					childTransform.localPosition = new Vector3(-childPosition, 0, 0);
				}
			}
		}

		// Example with limits 3.53 and 2.87: x 3.6 moves to -2.87, which lies inside the left
		// band, so the next step shows the copy on the right.
		if (selfTransform.localPosition.x > edgeLimit)
		{	//switch alive
			childTransform.gameObject.SetActive(false);
			
			//disable child shadow
			shadowChildTransform.gameObject.SetActive(false);

			//swap position
			selfTransform.localPosition = new Vector3(-edgePosition, selfTransform.localPosition.y, 0);
		}

		if (selfTransform.localPosition.x < -1f)
		{
			if (selfTransform.localPosition.x > -edgeLimit)
			{
				childTransform.gameObject.SetActive(true);
				shadowChildTransform.gameObject.SetActive(true);
				
				//update child shadow
				shadowChildTransform.localPosition = new Vector3(childTransform.position.x * selfX, -5.5f, 0f);
				shadowChildTransform.localScale = shadowTransform.localScale;
				
				// Signs are the reverse of the right edge, so near the left edge the copy appears
				// on the right.
				if (selfTransform.localScale.x == -selfX)
				{
					childTransform.localPosition = new Vector3(-childPosition, 0, 0);
				}
				else
				{
					childTransform.localPosition = new Vector3(childPosition, 0, 0);
				}
			}
		}

		if (selfTransform.localPosition.x < -edgeLimit)
		{	//switch alive
			childTransform.gameObject.SetActive(false);
			
			//disable child shadow
			shadowChildTransform.gameObject.SetActive(false);

			selfTransform.localPosition = new Vector3(edgePosition, selfTransform.localPosition.y, 0);
		}
	}

	/// <summary>
	/// While Attack plays, the animation frame picks one hit box pair. Frames 4 to 8 step through
	/// boxes 1 to 5, frames 9 to 13 step back from 5 to 1 (box 5 stays on for two frames), and
	/// every other frame turns all boxes off.
	/// </summary>
	private void AttackDetection ()
	{
		if (selfAnimator.IsPlaying("Attack"))
		{	//block detection key frame
			switch (selfAnimator.CurrentFrame.ToString())
			{
			case "4":
				hitBox_1.SetActive(true);
				hitBox_1_1.SetActive(true);
				hitBox_2.SetActive(false);
				hitBox_2_1.SetActive(false);
				hitBox_3.SetActive(false);
				hitBox_3_1.SetActive(false);
				hitBox_4.SetActive(false);
				hitBox_4_1.SetActive(false);
				hitBox_5.SetActive(false);
				hitBox_5_1.SetActive(false);
				break;

			case "5":
				hitBox_1.SetActive(false);
				hitBox_1_1.SetActive(false);
				hitBox_2.SetActive(true);
				hitBox_2_1.SetActive(true);
				hitBox_3.SetActive(false);
				hitBox_3_1.SetActive(false);
				hitBox_4.SetActive(false);
				hitBox_4_1.SetActive(false);
				hitBox_5.SetActive(false);
				hitBox_5_1.SetActive(false);
				break;

			case "6":
				hitBox_1.SetActive(false);
				hitBox_1_1.SetActive(false);
				hitBox_2.SetActive(false);
				hitBox_2_1.SetActive(false);
				hitBox_3.SetActive(true);
				hitBox_3_1.SetActive(true);
				hitBox_4.SetActive(false);
				hitBox_4_1.SetActive(false);
				hitBox_5.SetActive(false);
				hitBox_5_1.SetActive(false);
				break;

			case "7":
				hitBox_1.SetActive(false);
				hitBox_1_1.SetActive(false);
				hitBox_2.SetActive(false);
				hitBox_2_1.SetActive(false);
				hitBox_3.SetActive(false);
				hitBox_3_1.SetActive(false);
				hitBox_4.SetActive(true);
				hitBox_4_1.SetActive(true);
				hitBox_5.SetActive(false);
				hitBox_5_1.SetActive(false);
				break;

			case "8":
				hitBox_1.SetActive(false);
				hitBox_1_1.SetActive(false);
				hitBox_2.SetActive(false);
				hitBox_2_1.SetActive(false);
				hitBox_3.SetActive(false);
				hitBox_3_1.SetActive(false);
				hitBox_4.SetActive(false);
				hitBox_4_1.SetActive(false);
				hitBox_5.SetActive(true);
				hitBox_5_1.SetActive(true);
				break;

			case "9":
				hitBox_1.SetActive(false);
				hitBox_1_1.SetActive(false);
				hitBox_2.SetActive(false);
				hitBox_2_1.SetActive(false);
				hitBox_3.SetActive(false);
				hitBox_3_1.SetActive(false);
				hitBox_4.SetActive(false);
				hitBox_4_1.SetActive(false);
				hitBox_5.SetActive(true);
				hitBox_5_1.SetActive(true);
				break;

			case "10":
				hitBox_1.SetActive(false);
				hitBox_1_1.SetActive(false);
				hitBox_2.SetActive(false);
				hitBox_2_1.SetActive(false);
				hitBox_3.SetActive(false);
				hitBox_3_1.SetActive(false);
				hitBox_4.SetActive(true);
				hitBox_4_1.SetActive(true);
				hitBox_5.SetActive(false);
				hitBox_5_1.SetActive(false);
				break;

			case "11":
				hitBox_1.SetActive(false);
				hitBox_1_1.SetActive(false);
				hitBox_2.SetActive(false);
				hitBox_2_1.SetActive(false);
				hitBox_3.SetActive(true);
				hitBox_3_1.SetActive(true);
				hitBox_4.SetActive(false);
				hitBox_4_1.SetActive(false);
				hitBox_5.SetActive(false);
				hitBox_5_1.SetActive(false);
				break;

			case "12":
				hitBox_1.SetActive(false);
				hitBox_1_1.SetActive(false);
				hitBox_2.SetActive(true);
				hitBox_2_1.SetActive(true);
				hitBox_3.SetActive(false);
				hitBox_3_1.SetActive(false);
				hitBox_4.SetActive(false);
				hitBox_4_1.SetActive(false);
				hitBox_5.SetActive(false);
				hitBox_5_1.SetActive(false);
				break;

			case "13":
				hitBox_1.SetActive(true);
				hitBox_1_1.SetActive(true);
				hitBox_2.SetActive(false);
				hitBox_2_1.SetActive(false);
				hitBox_3.SetActive(false);
				hitBox_3_1.SetActive(false);
				hitBox_4.SetActive(false);
				hitBox_4_1.SetActive(false);
				hitBox_5.SetActive(false);
				hitBox_5_1.SetActive(false);
				break;

			default:
				hitBox_1.SetActive(false);
				hitBox_1_1.SetActive(false);
				hitBox_2.SetActive(false);
				hitBox_2_1.SetActive(false);
				hitBox_3.SetActive(false);
				hitBox_3_1.SetActive(false);
				hitBox_4.SetActive(false);
				hitBox_4_1.SetActive(false);
				hitBox_5.SetActive(false);
				hitBox_5_1.SetActive(false);
				break;
			}
		}
		else if (GameManager.powerUpUltimateCounter != "1") //bug not doing the attack animation
		{
			// Outside the attack animation all boxes are off, unless
			// GameManager.powerUpUltimateCounter reads "1", which turns them all on.
			hitBox_1.SetActive(false);
			hitBox_1_1.SetActive(false);
			hitBox_2.SetActive(false);
			hitBox_2_1.SetActive(false);
			hitBox_3.SetActive(false);
			hitBox_3_1.SetActive(false);
			hitBox_4.SetActive(false);
			hitBox_4_1.SetActive(false);
			hitBox_5.SetActive(false);
			hitBox_5_1.SetActive(false);
		}
		else //has ultimate type
		{
			hitBox_1.SetActive(true);
			hitBox_1_1.SetActive(true);
			hitBox_2.SetActive(true);
			hitBox_2_1.SetActive(true);
			hitBox_3.SetActive(true);
			hitBox_3_1.SetActive(true);
			hitBox_4.SetActive(true);
			hitBox_4_1.SetActive(true);
			hitBox_5.SetActive(true);
			hitBox_5_1.SetActive(true);
		}
	}
}
