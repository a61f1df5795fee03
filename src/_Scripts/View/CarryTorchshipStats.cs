/*
 * Static ship limits that outlive level reloads; upgrades raise them, TorchshipHealth reads them.
 */
using UnityEngine;

public class CarryTorchshipStats
{
	public static float maxHealth = 1500.0f; 
	public static float maxShields = 100.0f; 
}
