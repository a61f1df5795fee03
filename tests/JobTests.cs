// One test a job of ../shared/JOBS.md, played from the start as a player would.
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test and disposes it afterwards. GameTest's Dispose then
/// puts back the static stats, time scale and cursor, so each test starts fresh from Play.
/// </summary>
public class JobTests : GameTest
{
	[Fact]
	public void MainMenu()
	{
		string seen = Play("Torchship Menu", "click New Game");
		Assert.Contains("Sound: Main Theme (looped)", seen);
		// Look prints the shown names on one line and the hidden names on the next, so this checks
		// that both changes came from the single click frame.
		Assert.Contains("Shown: New Game Buttons, Bulwark, LAV, Torchship\nHidden: New Game, Controls, Quit", seen);

		Play("Torchship Menu");
		Assert.Contains("Shown: Control Text", Then("click Controls"));
		Assert.Contains("Hidden: Control Text", Then("click Controls"));
		Assert.Contains("Shown: Confirm Quit\nHidden: Quit", Then("click Quit"));
		Assert.False(Engine.quit);
		Assert.Contains("Quitting", Then("click Confirm Quit"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LevelsLoadAndLeave()
	{
		foreach (string level in new[] { "Bulwark", "LAV", "Torchship" }) {
			Play("Torchship Menu", "click New Game");
			Assert.Contains("Loaded scene " + level + " Test", Then("click " + level));
		}
		// Respawn UI is inactive, so the test's Find falls back to Engine.FindAny, which also
		// finds hidden objects.
		GameObject respawn = Find("Respawn UI");
		respawn.SetActive(true);
		// With the respawn screen up and time frozen, one frame of R is expected to load the menu,
		// set timeScale back to 1 and hide the screen.
		Time.timeScale = 0;
		Assert.Contains("Loaded scene Torchship Menu", Then("R"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(respawn.active);
		// Play calls Engine.Start, which clears quit first, so this checks that a single frame of
		// Escape sets it.
		Play("LAV Test", "Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Bulwark()
	{
		Play("Bulwark Test", "W x10");
		float pushed = Position("Main Character").z;
		Assert.True(Find("ExhaustLower").active);
		Assert.False(Find("AfterburntLower").active);
		Assert.False(Cursor.visible);
		// Play rebuilds the scene, so both runs start alike. Ten frames with LeftShift should move
		// the ship twice as far, to two decimals.
		Play("Bulwark Test", "W LeftShift x10");
		Assert.Equal(2 * pushed, Position("Main Character").z, 2);
		Assert.True(Find("AfterburntLower").active);
		Then("D x10");
		Assert.True(Find("ExhaustLeft").active && !Find("ExhaustLower").active);
		Then("S A");
		Assert.True(Find("ExhaustUpper").active && Find("ExhaustRight").active && !Find("AfterburnUpper").active);
		Vector3 player = Position("Main Character");
		Assert.True(player.x > 0 && player.y == 0);
		// The camera should follow the player's x to the nearest unit, sit 100 up and be pitched
		// 90 degrees, looking straight down.
		Assert.Equal(player.x, Position("Main Camera").x, 0);
		Assert.Equal(100, Position("Main Camera").y);
		Assert.Equal(90, Find("Main Camera").transform.rotation.eulerAngles.x, 0);

		var controller = Get<CharacterController>("Main Character");
		// 300 frames of FrameTime 1/60 make 5 seconds. The speed should settle between 4.5 and
		// 5.3, and half a second of Space should cut it below 70%.
		Then("W x300");
		Assert.InRange(controller.velocity.magnitude, 4.5f, 5.3f);
		float cruising = controller.velocity.magnitude;
		Then("Space x30");
		Assert.True(controller.velocity.magnitude < cruising * 0.7f);

		// The ship is lifted 3 up and left with nothing held for 5 seconds. It should come back to
		// within 0.1 of y = 0.
		Find("Main Character").transform.position = new Vector3(0, 3, 0);
		Then("x300");
		Assert.InRange(Position("Main Character").y, -0.1f, 0.1f);
		Object.Instantiate(Get<RandomSpawns>("Spawner").Asteroid, Position("Main Character") + new Vector3(0, 0, 6), Quaternion.Euler(0, 0, 0));
		Assert.Contains("Collision Detected on Player", Then("W x60"));
		Assert.True(controller.velocity.z < 0);
	}

	[Fact]
	public void LAV()
	{
		Play("LAV Test", "W x30");
		Assert.True(Position("Main Character").z > 0.5f);
		Assert.NotEqual(0, Find("Wheel1").transform.rotation.eulerAngles.y);
		Then("D x30");
		float turned = Find("Main Character").transform.rotation.eulerAngles.y;
		Assert.True(turned > 0 && turned < 90);
		Then("Space D x30");
		// Holding Space while turning should add more yaw in 30 frames than the first 30 frames of
		// D alone did.
		Assert.True(Find("Main Character").transform.rotation.eulerAngles.y - turned > turned);

		Play("LAV Test", "S x20");
		float reversed = Position("Main Character").z;
		Play("LAV Test", "W x20");
		// Twenty frames of S should cover 0.7 times the distance of twenty frames of W, the other
		// way, to two decimals. For example, 1.00 forward gives -0.70.
		Assert.Equal(-0.7f * Position("Main Character").z, reversed, 2);
		Play("LAV Test", "LeftShift W x300");
		Assert.True(Get<CharacterController>("Main Character").velocity.magnitude > 5.5f);

		Object.Instantiate(Get<RandomSpawns>("Spawner").Asteroid, Position("Main Character") + new Vector3(0, 0, 5), Quaternion.Euler(0, 0, 0));
		Assert.Contains("Collision Detected on Player with object Asteroid(Clone)", Then("W x30"));
		Play("LAV Test");
		Object.Instantiate(Get<ShootingScriptLAV>("Gun").bullet, new Vector3(0, 0, 2.5f), Quaternion.Euler(0, 0, 0));
		Assert.DoesNotContain("Collision Detected", Then("W x60"));
		Assert.InRange(Position("Main Character").z, 1, 1.4f);
	}

	[Fact]
	public void Torchship()
	{
		// The stat is set before the scene loads, so the health text printed on load should show
		// 1700. Dispose puts back 1500.
		CarryTorchshipStats.maxHealth = 1700;
		Assert.Contains("[Health Text] Health: 1700", Play("Torchship Test", "W x10"));
		Assert.True(Position("Main Character").z > 0);
		Assert.Equal("Back_Engines_Out", Get<Animation>("Torchship Model").playing);
		Then("");
		Assert.Equal("Idle", Get<Animation>("Torchship Model").playing);
		Then("W LeftShift", "LeftShift");
		Assert.Equal("Back_Engines_Out", Get<Animation>("Torchship Model").playing);
		Then("D x10");
		Assert.True(Find("Main Character").transform.rotation.eulerAngles.y > 0);

		Play("Torchship Test", "S x5");
		float reversed = Position("Main Character").z;
		Play("Torchship Test", "W x5");
		Assert.Equal(-0.2f * Position("Main Character").z, reversed, 1);
	}

	[Fact]
	public void PlayerFireAndAim()
	{
		// Screen x 700 at mid-height lies right of the 400, 300 centre. So the turret, and the
		// shield turned while Fire2 is held, should face about 90 degrees.
		Play("Bulwark Test", "mouse 700 300", "x60", "Fire2 x60");
		Assert.InRange(Find("Turret").transform.rotation.eulerAngles.y, 90, 100);
		float shield = Find("Shield").transform.rotation.eulerAngles.y;
		Assert.InRange(shield, 90, 100);
		Then("mouse 100 326", "x60");
		Assert.Equal(shield, Find("Shield").transform.rotation.eulerAngles.y);
		Assert.InRange(Find("Turret").transform.rotation.eulerAngles.y, 265, 275);

		GameObject enemy = Place("Enemy(Clone)", -8, 0);
		enemy.GetComponent<EnemyController>().enabled = false;
		Assert.Contains("Sound: FriendFire", Then("Fire1"));
		Vector3 flying = Get<Rigidbody>("Friendly Bullet(Clone)").velocity;
		Assert.InRange(flying.x, -20, -19);
		// Thirty frames make half a second. At about 20 units a second the bullet covers about 10,
		// enough to reach the enemy 8 units west.
		string seen = Then("x30");
		Assert.Contains("Damage 10 was applied to Enemy(Clone)", seen);
		Assert.Null(GameObject.Find("Friendly Bullet(Clone)"));
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Then("x60");
		Assert.Null(GameObject.Find("Explosion(Clone)"));

		// Mouse 400, 550 is straight above the centre, which is north, since up on the screen is
		// north. An enemy bullet is then added 90 units south.
		Then("mouse 400 550", "x60", "Fire1");
		Object.Instantiate(Get<EnemyShootingScript>("Fire Location 1").bullet, new Vector3(0, 0, -90), Quaternion.Euler(0, 0, 0));
		Then("x110");
		Assert.NotNull(GameObject.Find("Friendly Bullet(Clone)"));
		Assert.NotNull(GameObject.Find("Enemy Bullet(Clone)"));
		Then("x20");
		Assert.Null(GameObject.Find("Friendly Bullet(Clone)"));
		Assert.Null(GameObject.Find("Enemy Bullet(Clone)"));

		Play("LAV Test", "Fire1");
		Assert.Equal("Turret_Fire", Get<Animation>("LAV Turret").playing);
	}

	[Fact]
	public void Enemies()
	{
		Play("Bulwark Test");
		Find("Shield").SetActive(false);
		GameObject enemy = Place("Enemy(Clone)", 0, 8);
		string seen = Then("x30");
		// An enemy 8 units north should turn to face south, about 180 degrees. It should also
		// close to 7 to 7.5 units and fire twice in half a second.
		Assert.InRange(enemy.transform.rotation.eulerAngles.y, 170, 190);
		Assert.InRange(enemy.transform.position.z, 7, 7.5f);
		Assert.True(enemy.GetComponent<EnemyController>().AngryParticle.active);
		Assert.Contains("Sound: EnemyFire\nSound: EnemyFire\n", seen);
		Assert.Equal("Fire", Get<Animation>("Model").playing);
		Assert.Contains("[Health Text] Health: 190", Then("x120"));
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));

		// Moved to 1.8 units away, the enemy should attack close up. Its particle shows, goes off
		// within 70 frames and shows again within 30 more.
		enemy.transform.position = new Vector3(0, 0, 1.8f);
		Assert.Contains("The Enemy Has Attacked, should see particles", Then("x60"));
		GameObject particle = enemy.GetComponent<EnemyController>().AttackParticle;
		Assert.True(particle.active);
		Then("x70");
		Assert.False(particle.active);
		Assert.Contains("The Enemy Has Attacked, should see particles", Then("x30"));
		Assert.True(particle.active);

		Play("Bulwark Test");
		Find("Shield").SetActive(false);
		// With the elite 8 east and the drone 8 west, four shots are expected in half a second.
		// The elite should close to 6.5 to 7, and the drone should face east toward the player.
		Place("EliteEnemy(Clone)", 8, 0);
		Place("EnemyDrone(Clone)", -8, 0);
		Assert.Contains("Sound: EnemyFire\nSound: EnemyFire\nSound: EnemyFire\nSound: EnemyFire\n", Then("x30"));
		Assert.InRange(Position("EliteEnemy(Clone)").x, 6.5f, 7);
		Assert.Equal(90, Find("EnemyDrone(Clone)").transform.rotation.eulerAngles.y, 0);
	}

	[Fact]
	public void DamageDeathAndScore()
	{
		Play("Bulwark Test");
		GameObject enemy = Find("Enemy(Clone)");
		Vector3 where = enemy.transform.position;
		// SendMessage calls ApplyDamage at once, twice here. The enemy is only removed at the end
		// of the next frame, after which Object's == makes it equal null.
		enemy.SendMessage("ApplyDamage", 20f);
		enemy.SendMessage("ApplyDamage", 20f);
		Assert.Contains("Sound: Explosion\n[Score Text] Score: 20", Then(""));
		Assert.True(enemy == null);
		Assert.Equal(where, Position("Explosion(Clone)"));

		// Instantiate returns the clone matching what it was given, so passing a Rigidbody bullet
		// gives back the clone's Rigidbody.
		var shot = (Rigidbody)Object.Instantiate(Get<EnemyShootingScript>("Fire Location 1").bullet, new Vector3(0, 0, 6), Quaternion.Euler(0, 180, 0));
		shot.velocity = new Vector3(0, 0, -10);
		string seen = Then("x30");
		Assert.Contains("[Shield Text] Shield: 90", seen);
		Assert.DoesNotContain("Health", seen);

		GameObject player = Find("Main Character");
		// A 250 hit should kill the player, show the respawn screen and set timeScale to 0.
		// Dispose puts timeScale back.
		player.SendMessage("ApplyDamage", 250f);
		Assert.Contains("Shown: Respawn UI", Then(""));
		Assert.True(player == null);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void HealthPickup()
	{
		Play("LAV Test");
		Find("Main Character").SendMessage("ApplyDamage", 100f);
		GameObject pack = Place("HealthPack(Clone)", 0, 0);
		string seen = Then("");
		Assert.Contains("[Health Text] Health: 150", seen);
		Assert.Contains("Sound: HealthSound", seen);
		Assert.True(pack == null);
	}

	[Fact]
	public void VictoryAndLevels()
	{
		Play("Bulwark Test");
		// A score of 500 should win level 1 and freeze time. The HealthUpgrade click should then
		// reload the scene at level 1 with 220 health.
		Find("Main Character").SendMessage("IncrementScore", 500f);
		string seen = Then("");
		Assert.Contains("[Victory Text] You Beat Level 1!", seen);
		Assert.Equal(0, Time.timeScale);
		seen = Then("click HealthUpgrade");
		Assert.Contains("Loaded scene Bulwark Test", seen);
		Assert.Contains("[Health Text] Health: 220", seen);
		Assert.Equal(1, ApplicationModel.currentLevel);
		Assert.Equal(1, Time.timeScale);
		Find("Main Character").SendMessage("IncrementScore", 500f);
		Assert.Contains("You Beat Level 2!", Then(""));
		// Upgrade Health is a different button from HealthUpgrade. Its click should raise
		// maxHealth from 220 to 240 and hide the button; ShieldUpgrade then gives 110 shields and
		// level 2.
		Assert.Contains("Hidden: Upgrade Health", Then("click Upgrade Health"));
		Assert.Equal(240, CarryStats.maxHealth);
		Then("click ShieldUpgrade");
		Assert.Equal(110, CarryStats.maxShields);
		Assert.Equal(2, ApplicationModel.currentLevel);

		Play("Torchship Test");
		Find("Main Character").SendMessage("IncrementScore", 500f);
		// The empty line runs the frame that brings up the victory screen, so the click can find
		// ShieldUpgrade. It should raise the torchship's shields from 100 to 200.
		Then("", "click ShieldUpgrade");
		Assert.Equal(200, CarryTorchshipStats.maxShields);
	}

	[Fact]
	public void Spawning()
	{
		Play("LAV Test");
		Assert.Equal(new[] { 2, 1, 1, 1, 3 }, Counts());
		GameObject[] asteroids = GameObject.FindGameObjectsWithTag("Asteroid");
		Assert.Equal(5, asteroids.Length);
		Assert.Equal(2, System.Array.FindAll(asteroids, a => a.transform.rotation.eulerAngles.y > 89).Length);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Building1").Length);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("BuildingConnected").Length);
		// Every two different spawned objects should be at least 5 units apart. The a == b test
		// skips each object paired with itself.
		foreach (GameObject a in Spawned())
			foreach (GameObject b in Spawned())
				Assert.True(a == b || Vector3.Distance(a.transform.position, b.transform.position) >= 5);

		// Destroy takes effect at the end of the next frame, so the Enemy and Interceptor counts
		// drop after one frame. They should be full again after another.
		Object.Destroy(Find("Enemy(Clone)"));
		Object.Destroy(Find("Interceptor(Clone)"));
		Then("");
		Assert.Equal(new[] { 1, 1, 0, 1, 3 }, Counts());
		Then("");
		Assert.Equal(new[] { 2, 1, 1, 1, 3 }, Counts());
	}

	[Fact]
	public void SoundsAndSpin()
	{
		Play("Torchship Test");
		foreach (string sound in new[] { "FriendFire", "EnemyFire", "Explosion", "HealthSound" })
			Find("WorldController").SendMessage("play" + (sound == "HealthSound" ? "Health" : sound) + "Sound", SendMessageOptions.DontRequireReceiver);
		// Then with no lines runs no frame, so this returns only what the four SendMessage calls
		// printed.
		Assert.Contains("Sound: FriendFire\nSound: EnemyFire\nSound: Explosion\nSound: HealthSound", Then());
		Assert.Equal(WrapMode.Loop, Get<Animation>("HealthPack(Clone)").wrapMode);
		Assert.Equal(WrapMode.Loop, Get<Animation>("Asteroid(Clone)").wrapMode);
	}
}
