/*
 * Returns the object to the Spawner pool once neither screen-type combo animation is playing.
 */
using UnityEngine;

public class ComboDespawn : MonoBehaviour
{
	private void Update()
	{
		if (!animation.IsPlaying("Combo_" + GameManager.screenType) && !animation.IsPlaying("ComboBroken_" + GameManager.screenType))
		{
			PathologicalGames.PoolManager.Pools["Spawner"].Despawn(transform);
		}
	}
}
