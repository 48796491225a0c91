/*
 * Pooled effect that pops up to one side, tilts, fades out and returns itself to the "Spawner"
 * pool.
 */
using UnityEngine;

public class Parachute : MonoBehaviour
{
	private tk2dSprite selfSprite;

	private Transform selfTransform;

	private Rigidbody selfRigidbody;

	private int randomDirection;
	private int randomRotation;

	void Awake ()
	{
		selfTransform = transform;
		selfSprite = GetComponent<tk2dSprite>();
		selfRigidbody = GetComponent<Rigidbody>();

		//reset original state
		selfSprite.color = new Color(1f, 1f, 1f, 1f);
		selfTransform.rotation = Quaternion.Euler(Vector3.zero);
	}

	/// <summary>
	/// Called by the pool on each reuse; resets what the last fade changed so every spawn starts
	/// white, opaque and upright.
	/// </summary>
	void OnSpawned ()
	{
		//reset original state
		selfSprite.color = new Color(1f, 1f, 1f, 1f);
		selfTransform.rotation = Quaternion.Euler(Vector3.zero);

		//random direction
		randomDirection = Random.Range(0, 2);

		// Random.Range(0, 2) gives 0 or 1: drift right with a -50 degree target tilt, or drift
		// left with +50.
		switch (randomDirection.ToString())
		{
		case "0":
			selfRigidbody.velocity = new Vector3(1f, 3f, 0f);
			randomRotation = -50;
			break;

		case "1":
			selfRigidbody.velocity = new Vector3(-1f, 3f, 0f);
			randomRotation = 50;
			break;
		}
	}

	void Update ()
	{	//fade and rotate
		// Each frame moves alpha 5·deltaTime of the way toward 0; at 60 fps it keeps about 92% per
		// frame and reaches 0.05 after roughly 35 frames, about 0.6 s.
		selfSprite.color = Color.Lerp(selfSprite.color, new Color(1f, 1f, 1f ,0f), Time.deltaTime * 5f);
		selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, Quaternion.Euler(new Vector3(0f, 0f, randomRotation)) , Time.deltaTime * 5f);

		//fade away and despawn
		if (selfSprite.color.a <= 0.05f)
		{
			// Lerp never reaches exactly 0, so the 0.05 threshold is what ends the fade.
			PathologicalGames.PoolManager.Pools["Spawner"].Despawn(transform);
		}
	}
}
