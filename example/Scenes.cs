// The four scenes that the game's scene files would hold, with the scripts' fields wired as the Unity inspector would.
// There is no art: a model is a plain object, a clip an AudioClip with a name.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Game
{
	/// <summary>
	/// Makes a named object under parent, or at the root when parent is null. It sets x and z in
	/// the parent's own space, so a child made with z 1.5 stays 1.5 along its parent's z axis as
	/// the parent turns. The height is always 0.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, float x = 0, float z = 0)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent);
		go.transform.localPosition = new Vector3(x, 0, z);
		return go;
	}

	/// <summary>
	/// A panel is a UI object whose showing and hiding gets printed. Entering it in screen as null
	/// marks it as not yet seen. The next Frame treats any null there as a freshly loaded scene and
	/// runs one more frame, and Look records its first state without printing it.
	/// </summary>
	static GameObject Panel(string name, Transform parent = null, string text = null)
	{
		GameObject go = Make(name, parent);
		if (text != null) go.AddComponent<Text>().text = text;
		screen[go] = null;
		return go;
	}

	/// <summary>
	/// Storing onClick under the object lets the click command find the button by name and run the
	/// action inside a frame. The null in screen makes its showing and hiding get printed, the same
	/// as a panel.
	/// </summary>
	static GameObject Button(GameObject go, Action onClick)
	{
		buttons[go] = onClick;
		screen[go] = null;
		return go;
	}

	/// <summary>
	/// A text box is not entered in screen, so its showing and hiding are never printed, but each
	/// text set on it is printed by the Text stub.
	/// </summary>
	static GameObject TextBox(string name, Transform parent = null) => Make(name, parent).AddComponent<Text>().gameObject;
	static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>
	/// The MainCamera tag is what Camera.main looks for. The camera sits 100 up and is pitched 90
	/// degrees, so a ray from ScreenPointToRay starts at height 100 and points down, with screen up
	/// mapped to +z.
	/// </summary>
	static GameObject MainCamera()
	{
		GameObject camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 100, 0);
		camera.transform.rotation = Quaternion.Euler(90, 0, 0);
		return camera;
	}

	/// <summary>
	/// All four menu scripts share one object. Each button's click calls a method on one of those
	/// scripts, so the button works only while its script is on that object.
	/// </summary>
	static void Menu()
	{
		MainCamera();
		GameObject menu = Make("Menu");
		var newGame = menu.AddComponent<NewGameScript>();
		var tutorial = menu.AddComponent<TutorialScript>();
		var load = menu.AddComponent<ButtonLoadLevel>();
		var quit = menu.AddComponent<ButtonQuit>();
		menu.AddComponent<MusicController>().MainTheme = Clip("Main Theme");
		newGame.HideOnPress1 = Button(Make("New Game"), newGame.makeNewGamesActive);
		newGame.HideOnPress2 = Button(Make("Controls"), tutorial.makeActive);
		var quitButton = Make("Quit").AddComponent<QuitButtonVisibility>();
		newGame.HideOnPress3 = Button(quitButton.gameObject, quitButton.makeActive);
		quitButton.ConfirmQuitButton = Button(Make("Confirm Quit"), quit.QuitGame);
		// The three level buttons are children of this panel, so they are shown and hidden with
		// it.
		newGame.NewGameButtonsEmpty = Panel("New Game Buttons");
		Transform choices = newGame.NewGameButtonsEmpty.transform;
		Button(Make("Bulwark", choices), load.LoadBulwarkNewGame);
		Button(Make("LAV", choices), load.LoadLAVNewGame);
		Button(Make("Torchship", choices), load.LoadTorchshipNewGame);
		tutorial.ControlText = Panel("Control Text", null, "W S D A: move (LAV and Torchship: W S drive, D A turn). LeftShift: boost. Space: brake. "
			+ "Fire1: fire at the mouse. Fire2: aim the shield. R: menu. Escape: quit.");
	}

	// What every level holds; returns the player, to which each level adds its own scripts
	static GameObject player, respawnUI, victoryUI, healthText, scoreText, shieldText, victoryText, explosion;
	/// <summary>
	/// Shared by Level and Gun. It is set again every time a level scene builds, so guns always get
	/// the bullet template of the current scene.
	/// </summary>
	static Rigidbody friendBullet;

	/// <summary>
	/// The order of steps matters here. Explosion and friendBullet must exist before Gun, Ship and
	/// Health read them, and victoryUI must exist before Wire and Upgrades add their buttons under
	/// it. For that reason Spawner, which builds the ships, comes last.
	/// </summary>
	static GameObject Level()
	{
		// Prefab takes the template out of the scene, so it only runs or is found once it has been
		// instantiated.
		explosion = Engine.Prefab(Make("Explosion"));
		explosion.AddComponent<ExplosionScript>();
		friendBullet = Bullet("Friendly Bullet", "FriendBullet");
		friendBullet.gameObject.AddComponent<FriendBulletScript>().explosionEffect = explosion;

		GameObject world = Make("WorldController");
		respawnUI = Panel("Respawn UI", null, "You died. R: back to the menu");
		world.AddComponent<WorldController>().RespawnUI = respawnUI;
		var sound = world.AddComponent<SoundController>();
		sound.FriendFire = Clip("FriendFire");
		sound.EnemyFire = Clip("EnemyFire");
		sound.Explosion = Clip("Explosion");
		sound.HealthSound = Clip("HealthSound");
		world.AddComponent<AudioSource>();
		world.AddComponent<HideCursor>();

		healthText = TextBox("Health Text");
		scoreText = TextBox("Score Text");
		shieldText = TextBox("Shield Text");
		victoryUI = Panel("Victory UI");
		victoryText = TextBox("Victory Text", victoryUI.transform);
		Panel("levelUpDisplay", victoryUI.transform, "Choose an upgrade for the next level");

		player = Make("Main Character");
		player.tag = "Player";
		player.AddComponent<CharacterController>().radius = 1;
		// The camera is made after the player so that CharacterToFollow can be set straight away.
		MainCamera().AddComponent<CameraController>().CharacterToFollow = player;
		Spawner();
		return player;
	}

	/// <summary>
	/// Both buttons are children of the Victory UI, so they appear only when it is shown.
	/// </summary>
	static void Upgrades(Action upgradeHealth, Action upgradeShields)
	{
		Button(Make("HealthUpgrade", victoryUI.transform), upgradeHealth);
		Button(Make("ShieldUpgrade", victoryUI.transform), upgradeShields);
	}

	static void Wire(MainCharHealth health)
	{
		health.HealthTextBox = healthText;
		health.ScoreTextBox = scoreText;
		health.RespawnUI = respawnUI;
		health.VictoryUI = victoryUI;
		health.VictoryTextBox = victoryText;
		Upgrades(health.upgradeHealth, health.upgradeShields);
	}

	/// <summary>
	/// Wires the Torchship's health script the same way as the MainCharHealth overload.
	/// </summary>
	static void Wire(TorchshipHealth health)
	{
		health.HealthTextBox = healthText;
		health.ScoreTextBox = scoreText;
		health.RespawnUI = respawnUI;
		health.VictoryUI = victoryUI;
		health.VictoryTextBox = victoryText;
		Upgrades(health.upgradeHealth, health.upgradeShields);
	}

	static void Gun(Transform parent)
	{
		// The gun sits 1.5 along its parent's z axis and fires the shared friendly bullet at speed
		// 20.
		var gun = Make("Gun", parent, 0, 1.5f).AddComponent<ShootingScript>();
		gun.bullet = friendBullet;
		gun.bulletSpeed = 20;
	}

	static void Bulwark()
	{
		GameObject player = Level();
		player.AddComponent<CharController>();
		Wire(player.AddComponent<MainCharHealth>());
		var exhaust = player.AddComponent<ExhaustController>();
		// Every public GameObject field that ExhaustController declares gets a child of the player
		// named after that field, so this loop fills new fields without any change here.
		foreach (var field in typeof(ExhaustController).GetFields())
			if (field.FieldType == typeof(GameObject)) field.SetValue(exhaust, Make(field.Name, player.transform));
		GameObject turret = Make("Turret", player.transform);
		turret.AddComponent<TurretAim>().speed = 10;
		Gun(turret.transform);
		GameObject shield = Make("Shield", player.transform);
		// The shield's sphere has radius 1 and its center is 2 along the shield's z axis. Because
		// worldCenter rotates center with the object, the shield turns with it.
		var wall = shield.AddComponent<Collider>();
		wall.radius = 1;
		wall.center = new Vector3(0, 0, 2);
		shield.AddComponent<Renderer>();
		shield.AddComponent<ShieldController>().ShieldTextBox = shieldText;
		shield.AddComponent<ShieldAim>();
		// This button is a third one under the Victory UI, next to the two that Wire adds.
		var upgrade = Make("Upgrade Health", victoryUI.transform).AddComponent<UpgradeHealthScript>();
		Button(upgrade.gameObject, upgrade.UpgradeHealth);
	}

	static void LAV()
	{
		GameObject player = Level();
		var lav = player.AddComponent<LAVCharacterScript>();
		var wheels = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// i % 2 picks left or right and i < 2 picks front or back. This gives Wheel1 at (-1,
			// 1), Wheel2 at (1, 1), Wheel3 at (-1, -1) and Wheel4 at (1, -1).
			wheels[i] = Make("Wheel" + (i + 1), player.transform, i % 2 == 0 ? -1 : 1, i < 2 ? 1 : -1);
			wheels[i].AddComponent<WheelSpin>().spinSpeed = 10;
		}
		lav.Wheel1 = wheels[0];
		lav.Wheel2 = wheels[1];
		lav.Wheel3 = wheels[2];
		lav.Wheel4 = wheels[3];
		GameObject turret = Make("LAV Turret", player.transform);
		// Play on this Animation starts the Turret_Fire clip.
		turret.AddComponent<Animation>().clip = "Turret_Fire";
		turret.AddComponent<TurretAim>().speed = 10;
		var gun = Make("Gun", turret.transform, 0, 1.5f).AddComponent<ShootingScriptLAV>();
		gun.bullet = friendBullet;
		gun.bulletSpeed = 20;
		Wire(player.AddComponent<MainCharHealth>());
	}

	static void Torchship()
	{
		GameObject player = Level();
		GameObject model = Make("Torchship Model", player.transform);
		model.AddComponent<Animation>().clip = "Idle";
		player.AddComponent<TorchShipCharController>().TorchshipModel = model;
		Wire(player.AddComponent<TorchshipHealth>());
		Gun(player.transform);
	}

	// Prefabs: templates that neither run nor are found until RandomSpawns or a gun instantiates them
	static Rigidbody Bullet(string name, string tag)
	{
		// The Rigidbody makes Physics.Step move the bullet by its velocity and count it as a
		// moving body in contact checks. The method returns the Rigidbody because that is the type
		// of the guns' bullet field.
		GameObject bullet = Engine.Prefab(Make(name));
		bullet.tag = tag;
		bullet.AddComponent<Collider>().radius = 0.2f;
		return bullet.AddComponent<Rigidbody>();
	}

	/// <summary>
	/// The tag is set to the name, so a caller that wants a different tag has to overwrite it
	/// afterwards.
	/// </summary>
	static GameObject Solid(string name, float radius, bool spins)
	{
		GameObject solid = Engine.Prefab(Make(name));
		solid.tag = name;
		solid.AddComponent<Collider>().radius = radius;
		if (spins) {
			solid.AddComponent<Animation>().clip = "Spin";
			solid.AddComponent<SpinScript>();
		}
		return solid;
	}

	static void Health(GameObject enemy, float maxHealth)
	{
		var health = enemy.AddComponent<CharHealth>();
		health.maxHealth = maxHealth;
		health.deathExplosion = explosion;
	}

	static GameObject Ship(string tag, int guns, float speed, float maxHealth)
	{
		// Each call makes its own enemy-bullet template, shared by all of that ship's guns.
		Rigidbody enemyBullet = Bullet("Enemy Bullet", "Untagged");
		enemyBullet.gameObject.AddComponent<CollidingScript>().explosionEffect = explosion;
		enemyBullet.gameObject.AddComponent<BulletScript>();

		GameObject ship = Make(tag);
		ship.tag = tag;
		ship.AddComponent<CharacterController>();
		GameObject model = Make("Model", ship.transform);
		model.AddComponent<Animation>().clip = "Fire";
		var fire = new GameObject[guns];
		for (int i = 0; i < guns; i++) {
			// Guns are spread 0.6 apart around the center, at z 1. With 2 guns the offset is (i -
			// 0.5) * 0.6, which gives -0.3 and 0.3. With 4 guns it gives -0.9, -0.3, 0.3 and 0.9.
			fire[i] = Make("Fire Location " + (i + 1), ship.transform, (i - (guns - 1) / 2f) * 0.6f, 1);
			var shooting = fire[i].AddComponent<EnemyShootingScript>();
			shooting.bullet = enemyBullet;
			shooting.ThisShipModel = model;
		}
		GameObject angry = Make("Angry Particle", ship.transform);
		// Both particle objects start inactive, so their scripts do not start until they are
		// switched on.
		angry.SetActive(false);
		GameObject attack = Make("Attack Particle", ship.transform);
		attack.AddComponent<AttackParticlesScript>();
		attack.SetActive(false);
		// The gun count chooses the controller: exactly 2 gives an EnemyController. Any other
		// count reads fire[0] through fire[3], so it needs at least 4 guns.
		if (guns == 2) {
			var enemy = ship.AddComponent<EnemyController>();
			enemy.movSpeed = speed;
			enemy.AngryParticle = angry;
			enemy.AttackParticle = attack;
			enemy.FireLocationLeft = fire[0];
			enemy.FireLocationRight = fire[1];
		} else {
			var elite = ship.AddComponent<EliteEnemyController>();
			elite.movSpeed = speed;
			elite.AngryParticle = angry;
			elite.AttackParticle = attack;
			elite.FireLocationLeft = fire[0];
			elite.FireLocationMiddleLeft = fire[1];
			elite.FireLocationMiddleRight = fire[2];
			elite.FireLocationRight = fire[3];
		}
		Health(ship, maxHealth);
		// Prefab also takes every child out of the scene, including the model, the guns and the
		// particles.
		return Engine.Prefab(ship);
	}

	static void Spawner()
	{
		var spawns = Make("Spawner").AddComponent<RandomSpawns>();
		spawns.Enemy = Ship("Enemy", 2, 3, 30);
		spawns.EliteEnemy = Ship("EliteEnemy", 4, 3, 60);
		// The Interceptor differs from the Enemy only in speed, 6 against 3, and in health, 20
		// against 30.
		spawns.Interceptor = Ship("Interceptor", 2, 6, 20);
		spawns.EnemyDrone = Solid("EnemyDrone", 0.5f, false);
		spawns.EnemyDrone.AddComponent<EnemyTurret>();
		Health(spawns.EnemyDrone, 20);
		spawns.HealthPack = Solid("HealthPack", 1, true);
		// This overwrites the HealthPack tag that Solid set.
		spawns.HealthPack.tag = "Pickup";
		// Move in CharacterController skips trigger colliders, so the player passes through the
		// pack, and contact sends OnTriggerEnter instead of OnCollisionEnter.
		spawns.HealthPack.GetComponent<Collider>().isTrigger = true;
		spawns.HealthPack.AddComponent<GiveHealth>();
		spawns.Asteroid = Solid("Asteroid", 3, true);
		spawns.Building1 = Solid("Building1", 4, false);
		spawns.BuildingConnected = Solid("BuildingConnected", 4, false);
		// These counts and ranges are all RandomSpawns is given. How it uses them is up to that
		// script.
		spawns.numEnemies = 2;
		spawns.numEliteEnemies = 1;
		spawns.numInterceptors = 1;
		spawns.numEnemyDrones = 1;
		spawns.numHealthPacks = 3;
		spawns.numAsteroidsStraight = 3;
		spawns.numAsteroidsAngled = 2;
		spawns.numBuilding1 = 2;
		spawns.numBuildingConnectedStraight = 1;
		spawns.numBuildingConnectedAngled = 1;
		spawns.spawnRange = 100;
		spawns.spawnOffset = 20;
	}
}
