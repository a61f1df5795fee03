/*
 * Tracks a shield's health, shows it in a text box, and turns the shield's collider and renderer
 * off once health falls below minShields. Update adds shieldRegenAmount every shieldRegenTime
 * seconds, and the shield comes back only when regeneration refills it to CarryStats.maxShields.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShieldController : MonoBehaviour {

	public float shieldHealth = 100.0f;
	public float minShields;
	public float shieldRegenAmount = 5.0f;
	public float shieldRegenTime = 3.0f;
	private float timer;

	Collider collid;
	Renderer rend;

	public GameObject ShieldTextBox;
	private Text shieldText;



	// Use this for initialization
	void Start () {
		collid = GetComponent<Collider> ();
		rend = GetComponent<Renderer> ();
		shieldText = ShieldTextBox.GetComponent<Text>();
		shieldHealth = CarryStats.maxShields;
		shieldText.text = "Shield: " + shieldHealth;
	}

	void Update()
	{
		timer += 1.0f * Time.deltaTime;
		if (timer > shieldRegenTime)
		{
			ShieldsRegen ();
			timer = 0.0f;
		}	

	}

	void ApplyDamage (float damage)
	{
		shieldHealth -= damage;
		shieldText.text = "Shield: " + shieldHealth;
		if (shieldHealth < minShields) 
		{
			ShieldsDown ();
			shieldHealth = 0f;
		}
	}

	void ShieldsDown()
	{
		collid.enabled = false;
		rend.enabled = false;
	}

	void ShieldsUp()
	{
		collid.enabled = true;
		rend.enabled = true;
	}
	void ShieldsRegen()
	{
		shieldHealth += shieldRegenAmount;
		// Shields come back only when full. With a max of 100 and a regen of 5, a downed shield at
		// 0 needs 20 ticks, about 60 s at 3 s each.
		if (shieldHealth >= CarryStats.maxShields)
		{
			ShieldsUp ();
			shieldHealth = CarryStats.maxShields;
		}
		shieldText.text = "Shield: " + shieldHealth;
	}
}
