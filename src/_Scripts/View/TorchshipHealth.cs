using UnityEngine;
using UnityEngine.UI;

public class TorchshipHealth : MonoBehaviour {

	public float health = 100.0f;
	private float minHealth;
	public float healthUpgradeAmount = 200.0f;
	public float shields = 100.0f;
	public float shieldsUpgradeAmount = 100.0f;
	public float score = 0.0f;
	public float minScore;
	public float maxScore = 500.0f;
	public float maxLevel = 10.0f;
	
	public GameObject WorldController;

	//This is the textbox that displays our health to our player as text
	public GameObject HealthTextBox;
	private Text healthText;
	//This is the textbox that displays our score to our player as text
	public GameObject ScoreTextBox;
	private Text scoreText;

	//This is the respawn UI
	public GameObject RespawnUI;

	//This is the victory condition UI
	public GameObject VictoryUI;

	//This is the textbox that displays the victory text
	public GameObject VictoryTextBox;
	private Text victoryText;

	void Awake()
	{
		// Death and Victory set the time scale to zero, and that value persists into the reloaded
		// scene.
		Time.timeScale = 1.0f;
		WorldController = GameObject.Find ("WorldController");
		//This sets our health to the initial value we defined
		health = CarryTorchshipStats.maxHealth;
		healthText = HealthTextBox.GetComponent<Text>();
		score = minScore;
		scoreText = ScoreTextBox.GetComponent<Text>();
		victoryText = VictoryTextBox.GetComponent<Text>();
		RespawnUI.SetActive (false);
		VictoryUI.SetActive (false);
		healthText.text = "Health: " + health;
	}
	
	//When we get hit, this applies the damage to our health
	public void ApplyDamage (float damageTotal)
	{
		//Subtract the damageTotal from health, which we pass inthe damage total by calling ApplyDamage from whatever script
		health -= damageTotal;
		healthText.text = "Health: " + health;
		Debug.Log (damageTotal + " damage was applied to " + this.gameObject.name);
		
		//So we never go below 0
		if (health <= 0)
		{
			// minHealth is never assigned, so health becomes 0.
			health = minHealth;
			healthText.text = "Health: " + health;
			//Other things can happen here like play a death animation, then destroy the object, whatever
			Death ();
		}
	}

	//When we score, this adds the amount to our score
	public void IncrementScore (float scoreAmount)
	{
		//Add the scoreAmount to score, which we pass in by calling IncrementScore from whatever script
		score += scoreAmount;
		scoreText.text = "Score: " + score;

		// Victory runs on every increment once the threshold is reached, not only the first.
		if (score >= maxScore)
		{
			Victory();
		}

	}
	
	//Call this function in order to heal the provided amount
	public void Heal(float healAmount)
	{
		//Add healAmount to health
		health += healAmount;
		//Make sure we can't overheal
		if (health > CarryTorchshipStats.maxHealth)
		{
			health = CarryTorchshipStats.maxHealth;
		}
		//Change the UI after all our calculations
		healthText.text = "Health: " + health;
		
	}
	
	//Call this function if the player dies
	private void Death()
	{
		// Time is frozen before the ship is destroyed. The R key in WorldController restores the
		// time scale and loads the menu.
		Time.timeScale = 0.0f;
		RespawnUI.SetActive (true);
		Destroy (gameObject);
	}

	private void Victory()
	{
		VictoryUI.SetActive (true);
		// currentLevel counts from 0, so the displayed level is one higher. With maxLevel 10,
		// levels 0 to 9 get the upgrade screen.
		if (ApplicationModel.currentLevel < maxLevel)
		{
			victoryText.text = "You Beat Level " + (ApplicationModel.currentLevel + 1) + "! \n";
			Time.timeScale = 0.0f;
		}
		if (ApplicationModel.currentLevel >= maxLevel)
		{
			// GameObject.Find only returns active objects, so if any of these is inactive or
			// absent, SetActive throws.
			GameObject.Find ("HealthUpgrade").SetActive(false);
			GameObject.Find ("ShieldUpgrade").SetActive(false);
			GameObject.Find ("levelUpDisplay").SetActive(false);
			victoryText.text = "You beat the game with a score of " + score + "! \n Thanks for playing!";
			Time.timeScale = 0.0f;
		}
	}
	
	//Call this function if the player upgrades
	public void upgradeHealth()
	{
		//Add more health
		Debug.Log ("Health Upgrade");
		// Raises the carried maximum, which Awake reads after the reload; the current health is
		// left unchanged.
		CarryTorchshipStats.maxHealth += healthUpgradeAmount;
		VictoryUI.SetActive (false);
		// The time scale is still zero here; the reload triggered by NewLevel runs Awake, which
		// resets it.
		WorldController.SendMessage ("NewLevel", ApplicationModel.currentLevel, SendMessageOptions.DontRequireReceiver);
	}

	//Call this function if the player upgrades
	public void upgradeShields()
	{
		//Add more shields
		Debug.Log ("Shields Upgraded!");
		CarryTorchshipStats.maxShields += shieldsUpgradeAmount;
		VictoryUI.SetActive (false);
		WorldController.SendMessage ("NewLevel", ApplicationModel.currentLevel, SendMessageOptions.DontRequireReceiver);
	}
	
}
