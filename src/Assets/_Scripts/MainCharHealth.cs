/*
 * Manages the player's health, score and end-of-level screens, and updates the UI text on each
 * change. Enemies and pickups reach it by SendMessage through ApplyDamage, IncrementScore and
 * Heal. Death and Victory freeze time by setting timeScale to 0, and Awake restores it to 1 when a
 * scene starts. CarryStats holds maximum health and shields in static fields, so upgrades persist
 * across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

// Carries stats of health and shields for level to level transitions
public class CarryStats {
	public static float maxHealth = 200;
	public static float maxShields = 100;
}

public class MainCharHealth : MonoBehaviour {

	public GameObject WorldController;

	public float health = 100.0f;
	public float healthUpgradeAmount = 20.0f;
	public float shields = 100.0f;
	public float shieldsUpgradeAmount = 10.0f;

	public float score = 0f;
	public float maxScore = 500f;

	public float maxLevel = 10f;

	private float minHealth;
	public float minScore;

	public GameObject HealthTextBox;
	private Text healthText;
	
	public GameObject ScoreTextBox;
	private Text scoreText;
	
	public GameObject RespawnUI;
	public GameObject VictoryUI;
	
	public GameObject VictoryTextBox;
	private Text victoryText;

	void Awake () {
		Time.timeScale = 1;

		WorldController = GameObject.Find ("WorldController");
		health = CarryStats.maxHealth;
		healthText = HealthTextBox.GetComponent<Text>();
		score = minScore;
		scoreText = ScoreTextBox.GetComponent<Text> ();
	
		victoryText = VictoryTextBox.GetComponent<Text> ();
		
		RespawnUI.SetActive (false);
		VictoryUI.SetActive (false);
		
		healthText.text = "Health: " + health;
	}

	public void ApplyDamage (float damageTotal) {
		
		health -= damageTotal;
		healthText.text = "Health: " + health;
		
		Debug.Log (damageTotal + " damage was applied to " + gameObject.name);
		
		if (health <= 0) {
			health = minHealth;
			healthText.text = "Health: " + health;
			Death();
		}
	}
	
	public void IncrementScore (float scoreAmount) {
		
		score += scoreAmount;
		scoreText.text = "Score: " + score;

		// For example, with maxScore 500, a score of 480 plus 20 reaches victory.
		if (score >= maxScore) {
			Victory ();
		}
		
	}
	
	public void Heal(float healAmount) {
		
		health += healAmount;
		// Health is clamped to the carried maximum: 180 healed by 50 gives 200 with the default
		// cap.
		if (health > CarryStats.maxHealth) {
			health = CarryStats.maxHealth;
		}
		healthText.text = "Health: " + health;

	}
	
	void Death() {
		
		Time.timeScale = 0;
		RespawnUI.SetActive (true);
		Destroy (gameObject);
		
	}

	void Victory() {
		VictoryUI.SetActive (true);
		if (ApplicationModel.currentLevel < maxLevel) {
			// The screen shows currentLevel + 1, so level 0 reads as Level 1.
			victoryText.text = "You Beat Level " + (ApplicationModel.currentLevel + 1) + "! \n";
			Time.timeScale = 0;
		} else {
			// GameObject.Find only finds active objects, so these upgrade elements must still be
			// active when the last level is beaten.
			GameObject.Find("HealthUpgrade").SetActive(false);
			GameObject.Find("ShieldUpgrade").SetActive(false);
			GameObject.Find("levelUpDisplay").SetActive(false);
			victoryText.text = "You beat the game with a score of " + score + "! \n Thanks for playing!";
			Time.timeScale = 0;
		}
	}

	public void upgradeHealth() {
		Debug.Log ("Health Upgrade");
		// Raising the static cap carries this upgrade into the next level, where Awake starts
		// health at the new cap.
		CarryStats.maxHealth += healthUpgradeAmount;
		VictoryUI.SetActive (false);
		WorldController.SendMessage ("NewLevel", ApplicationModel.currentLevel, SendMessageOptions.DontRequireReceiver);
	}

	public void upgradeShields() {
		Debug.Log ("Shields Upgraded!");
		CarryStats.maxShields += shieldsUpgradeAmount;
		VictoryUI.SetActive(false);
		WorldController.SendMessage ("NewLevel", ApplicationModel.currentLevel, SendMessageOptions.DontRequireReceiver);
	}

}
