/*
 * Grows the object toward 1.2x scale in x and y while a trigger collider stays inside it, and
 * snaps it back to 1x when that collider leaves.
 */
using UnityEngine;

public class ButtonAnim : MonoBehaviour
{
	private Transform selfTransform;

	private void Awake()
	{
		selfTransform = GetComponent<Transform>();
	}

	private void OnTriggerStay(Collider col)
	{
		selfTransform.localScale = Vector3.Lerp(selfTransform.localScale, new Vector3(1.2f, 1.2f, 1f), Time.deltaTime * 10f);
	}

	private void OnTriggerExit(Collider col)
	{
		selfTransform.localScale = new Vector3(1f, 1f, 1f);
	}
}
