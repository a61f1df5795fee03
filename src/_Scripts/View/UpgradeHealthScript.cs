/*
 * Raises CarryStats.maxHealth by 20, then deactivates its own object.
 */
using UnityEngine;

public class UpgradeHealthScript : MonoBehaviour {

	public void UpgradeHealth()
	{
		CarryStats.maxHealth = CarryStats.maxHealth + 20;
		gameObject.SetActive(false);
	}
}
