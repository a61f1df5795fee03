// The rules that the jobs rest on, related cases grouped.
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	/// <summary>
	/// Escaping makes the brackets and colons in log lines match literally, and the result is the
	/// number of non-overlapping matches.
	/// </summary>
	static int Count(string seen, string line) => Regex.Matches(seen, Regex.Escape(line)).Count;

	[Fact]
	public void SecondShotOnlyAfterRefire()
	{
		// Both scenes must pass the same check: one FriendFire sound over the first long run of
		// steps, and then exactly one more, which comes only with the new Fire1 press.
		foreach (string scene in new[] { "Bulwark Test", "LAV Test" }) {
			Assert.Equal(1, Count(Play(scene, "Fire1 x59"), "Sound: FriendFire"));
			Assert.Equal(1, Count(Then("Fire1 x3"), "Sound: FriendFire"));
		}
	}

	[Fact]
	public void FriendlyBulletSparesTheFirstTenthOfASecondThePlayerAndFriendlyBullets()
	{
		Play("Bulwark Test", "mouse 400 550", "x60");
		// The enemy is disabled so it stays where it was placed and cannot act, which leaves any
		// Damage in the log to the bullet alone.
		Place("Enemy(Clone)", 0, 2.5f).GetComponent<EnemyController>().enabled = false;
		Then("Fire1");
		GameObject bullet = Find("Friendly Bullet(Clone)");
		Assert.False(bullet.GetComponent<Collider>().enabled);
		string seen = Then("x8");
		Assert.True(bullet.GetComponent<Collider>().enabled);
		Assert.DoesNotContain("Damage", seen);

		// Stopping the bullet on the player and cloning it in place makes a friendly bullet
		// overlap both the player and another friendly bullet. Ten steps must then log no damage
		// and no health change, and must leave the bullet alive with no explosion.
		bullet.GetComponent<Rigidbody>().velocity = Vector3.zero;
		bullet.transform.position = Position("Main Character");
		Object.Instantiate(bullet, bullet.transform.position, bullet.transform.rotation);
		seen = Then("x10");
		Assert.DoesNotContain("Damage", seen);
		Assert.DoesNotContain("[Health Text]", seen);
		Assert.True(bullet != null && GameObject.Find("Explosion(Clone)") == null);
	}

	[Fact]
	public void ShieldGoesDownBelowItsMinimumAndUpOnlyAtItsMaximum()
	{
		Play("Bulwark Test");
		GameObject shield = Find("Shield");
		// A hit of 100 still leaves the collider on. Only the further hit of 10 turns the collider
		// and renderer off.
		shield.SendMessage("ApplyDamage", 100f);
		Assert.True(shield.GetComponent<Collider>().enabled);
		shield.SendMessage("ApplyDamage", 10f);
		Assert.False(shield.GetComponent<Collider>().enabled || shield.GetComponent<Renderer>().enabled);
		Assert.Contains("[Shield Text] Shield: 5", Then("x190"));
		Assert.False(shield.GetComponent<Collider>().enabled);
		// Setting the health directly skips most of the climb. The shield stays hidden at 95 and
		// returns only once the text reads 100.
		shield.GetComponent<ShieldController>().shieldHealth = 90;
		Assert.Contains("[Shield Text] Shield: 95", Then("x190"));
		Assert.False(shield.GetComponent<Renderer>().enabled);
		Assert.Contains("[Shield Text] Shield: 100", Then("x190"));
		Assert.True(shield.GetComponent<Collider>().enabled && shield.GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void HealingStopsAtTheMaximumAndHealthAtZeroIsSetToTheMinimum()
	{
		// Healing 50 at full health must still show the maximum. A hit of max+100 first logs -100,
		// and EndsWith requires the final health line to read 0.
		foreach ((string scene, int max) in new[] { ("LAV Test", 200), ("Torchship Test", 1500) }) {
			Play(scene);
			GameObject player = Find("Main Character");
			player.SendMessage("Heal", 50f);
			Assert.Contains("[Health Text] Health: " + max, Then());
			player.SendMessage("ApplyDamage", max + 100f);
			string seen = Then();
			Assert.Contains("[Health Text] Health: -100", seen);
			Assert.EndsWith("[Health Text] Health: 0\n", seen);
		}
	}

	[Fact]
	public void VictoryBelowAndAtTheLastLevel()
	{
		foreach (string scene in new[] { "Bulwark Test", "Torchship Test" }) {
			// The level is set before Play. With 9 the text reads "Level 10" and the upgrade
			// choices appear, while with 10 the game is won: upgrades are hidden, Victory UI shows
			// and time stops.
			ApplicationModel.currentLevel = 9;
			Play(scene);
			Find("Main Character").SendMessage("IncrementScore", 500f);
			Assert.Contains("[Victory Text] You Beat Level 10!", Then());
			Assert.True(Find("HealthUpgrade").activeInHierarchy && Find("levelUpDisplay").activeInHierarchy);

			ApplicationModel.currentLevel = 10;
			Play(scene);
			Find("Main Character").SendMessage("IncrementScore", 500f);
			Assert.Contains("[Victory Text] You beat the game with a score of 500! \n Thanks for playing!", Then());
			Assert.False(Find("HealthUpgrade").active || Find("ShieldUpgrade").active || Find("levelUpDisplay").active);
			Assert.True(Find("Victory UI").active);
			Assert.Equal(0, Time.timeScale);
		}
	}

	[Fact]
	public void EachLevelSpawnsFiveMoreOfEachEnemyAndOneHealthPackFewerOutsideTheOffset()
	{
		ApplicationModel.currentLevel = 2;
		Play("Torchship Test");
		// The order of these counts follows Counts().
		Assert.Equal(new[] { 12, 11, 11, 11, 1 }, Counts());
		foreach (GameObject spawned in Spawned()) {
			Vector3 p = spawned.transform.position;
			// InRange is inclusive, so every spawn lies 20 to 100 units from the origin on both x
			// and z.
			Assert.InRange(Mathf.Abs(p.x), 20, 100);
			Assert.InRange(Mathf.Abs(p.z), 20, 100);
		}
	}

	[Fact]
	public void EnemiesAndCameraStopFollowingADestroyedPlayer()
	{
		Play("Bulwark Test");
		GameObject enemy = Place("Enemy(Clone)", 0, 8);
		Find("Main Character").SendMessage("ApplyDamage", 1000f);
		// The empty step lets the player's destruction take effect. The time scale is then set
		// back to 1 so the next 60 steps advance the scene, during which the enemy must not fire
		// or turn and the camera must not move.
		Then("");
		Time.timeScale = 1;
		Quaternion facing = enemy.transform.rotation;
		Vector3 camera = Position("Main Camera");
		Assert.DoesNotContain("EnemyFire", Then("x60"));
		Assert.Equal(facing, enemy.transform.rotation);
		Assert.Equal(camera, Position("Main Camera"));
	}
}
