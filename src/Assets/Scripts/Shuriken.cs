/*
 * Moves a pooled spinning projectile in a straight line chosen by its object name and returns it
 * to the "Spawner" pool after 3 seconds. Awake caches the transform and CharacterController that
 * Update drives, and OnSpawned resets the lifetime so reused instances get a full 3 seconds.
 */
using UnityEngine;
using PathologicalGames;

public class Shuriken : MonoBehaviour {

	private Transform selfTransform;
	private CharacterController selfController;
	/// <summary>
	/// Seconds since this instance was last spawned.
	/// </summary>
	float timer;
	
	private void Awake () {
		selfTransform = transform;
		selfController = GetComponent<CharacterController>();
		timer = 0f;
	}
	
	/// <summary>
	/// Called by PoolManager when the instance is taken from the pool.
	/// </summary>
	private void OnSpawned () {
		timer = 0f;
	}
	
	private void Update () {
		timer+=Time.deltaTime;
		if(timer > 3f)
		{
			// Despawn comes before the movement below, so the instance still moves once in the
			// frame it is returned.
			PoolManager.Pools["Spawner"].Despawn(selfTransform);
			timer = 0;
		}
		// Names 1 to 8 go round eight directions: up, up-right, right, down-right, down,
		// down-left, left, up-left. Diagonal vectors are not normalized, so those move about 14.1
		// units per second instead of 10. Names 1 to 5 turn at -300 degrees per second about z, 6
		// to 8 at +300; any other name stays still.
		switch (selfTransform.name) {
		case "Shuriken_1":
				selfTransform.Rotate(new Vector3(0,0,-300)*Time.deltaTime);
				selfController.Move(new Vector3(0,1,0)*10*Time.deltaTime);
				break;
		case "Shuriken_2":
				selfTransform.Rotate(new Vector3(0,0,-300)*Time.deltaTime);
				selfController.Move(new Vector3(1,1,0)*10*Time.deltaTime);
				break;
		case "Shuriken_3":
				selfTransform.Rotate(new Vector3(0,0,-300)*Time.deltaTime);
				selfController.Move(new Vector3(1,0,0)*10*Time.deltaTime);
				break;
		case "Shuriken_4":
				selfTransform.Rotate(new Vector3(0,0,-300)*Time.deltaTime);
				selfController.Move(new Vector3(1,-1,0)*10*Time.deltaTime);
				break;
		case "Shuriken_5":
				selfTransform.Rotate(new Vector3(0,0,-300)*Time.deltaTime);
				selfController.Move(new Vector3(0,-1,0)*10*Time.deltaTime);
				break;
		case "Shuriken_6":
				selfTransform.Rotate(new Vector3(0,0,300)*Time.deltaTime);
				selfController.Move(new Vector3(-1,-1,0)*10*Time.deltaTime);
				break;
		case "Shuriken_7":
				selfTransform.Rotate(new Vector3(0,0,300)*Time.deltaTime);
				selfController.Move(new Vector3(-1,0,0)*10*Time.deltaTime);
				break;
		case "Shuriken_8":
				selfTransform.Rotate(new Vector3(0,0,300)*Time.deltaTime);
				selfController.Move(new Vector3(-1,1,0)*10*Time.deltaTime);
				break;
		default:
				break; 
		}
	}
}
