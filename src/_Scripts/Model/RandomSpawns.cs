using UnityEngine;

/// <summary>
/// Fills the scene once at Start, then in Update adds at most one of each enemy type and health
/// pack per frame.
/// </summary>
public class RandomSpawns : MonoBehaviour
{
	//These ones are the spawned objects
	public GameObject Enemy;
	public GameObject EliteEnemy;
	public GameObject Interceptor;
	public GameObject EnemyDrone;
	public GameObject HealthPack;
	public GameObject Asteroid;
	public GameObject Building1;
	public GameObject BuildingConnected;
	//These ones are just counting things
	private GameObject[] Enemies;
	private GameObject[] EliteEnemies;
	private GameObject[] HealthPacks;
	private GameObject[] Interceptors;
	private GameObject[] EnemyDrones;
	//These ones are numbers and ranges for the spawning
	public int numEnemies;
	public int numEliteEnemies;
	public int numInterceptors;
	public int numEnemyDrones;
	public int numHealthPacks;
	public int numAsteroidsStraight;
	public int numAsteroidsAngled;
	public int numBuilding1;
	public int numBuildingConnectedStraight;
	public int numBuildingConnectedAngled;

	/// <summary>
	/// Half-width of the square spawn area centred on the world origin.
	/// </summary>
	public float spawnRange = 200.0f;
	/// <summary>
	/// Minimum distance on each axis from the world origin, not from the player's current position.
	/// </summary>
	public float spawnOffset = 20.0f;

	void Start ()
	{
		//Find how many enemies and health packs are in the scene right now
		Enemies = GameObject.FindGameObjectsWithTag ("Enemy");
		EliteEnemies = GameObject.FindGameObjectsWithTag ("EliteEnemy");
		Interceptors = GameObject.FindGameObjectsWithTag ("Interceptor");
		EnemyDrones = GameObject.FindGameObjectsWithTag ("EnemyDrone");
		HealthPacks = GameObject.FindGameObjectsWithTag ("Pickup");
		//Each time we advance a level in applicationModel we will spawn 5 more of each enemy type
		numEnemies += 5 * ApplicationModel.currentLevel; 
		// Example: an Inspector value of 2 at level 3 gives 2 + 5 * 3 = 17 elite enemies.
		numEliteEnemies += 5 * ApplicationModel.currentLevel;
		numInterceptors += 5 * ApplicationModel.currentLevel;
		numEnemyDrones += 5 * ApplicationModel.currentLevel;
		// Example: 6 health packs at level 4 leaves 2. At zero or below, neither the loop in Start
		// nor the top-up in Update spawns any.
		numHealthPacks -= ApplicationModel.currentLevel;

		//As we level up, we will also spawn less health packs since hopefully we'll be killing more and more powerful enemies

		//Spawn the initial asteroids in our scene
		for (int i=0; i < numAsteroidsStraight; i++)
		{
			Vector3 spawnLocation = GenerateRandomVector3();
			SpawnObject(Asteroid, CheckSpawnCollision(spawnLocation));
		}
		//Spawn the initial angled asteroids in our scene
		for (int i = 0; i < numAsteroidsAngled; i++)
		{
			Vector3 spawnLocation = GenerateRandomVector3();
			// Euler angles are in degrees and go through Quaternion.Euler; this turns the asteroid
			// 90 about Y.
			SpawnObjectAngled(Asteroid, CheckSpawnCollision(spawnLocation), 0, 90, 0);
		}
		//Spawn the initial buildings in the scene
		for (int i = 0; i < numBuilding1; i++)
		{
			Vector3 spawnLocation = GenerateRandomVector3();
			SpawnObjectAngled(Building1, CheckSpawnCollision(spawnLocation), -90, 0, 0);
		}

		//Spawn the initial connected buildings in the scene
		for (int i = 0; i < numBuildingConnectedStraight; i++)
		{
			Vector3 spawnLocation = GenerateRandomVector3();
			SpawnObjectAngled(BuildingConnected, CheckSpawnCollision(spawnLocation), -90, 0, 0);
		}

		//Spawn the initial angled connected buildings in the scene
		for (int i = 0; i < numBuildingConnectedAngled; i++)
		{
			Vector3 spawnLocation = GenerateRandomVector3();
			SpawnObjectAngled(BuildingConnected, CheckSpawnCollision(spawnLocation), -90, 90, 0);
		}

		//Spawn the initial enemies in our scene
		for (int i = 0; i < numEnemies; i++)
		{
			Vector3 spawnLocation = GenerateRandomVector3();
			SpawnObject(Enemy, CheckSpawnCollision(spawnLocation));
		}

		//Spawn the initial elite enemies in our scene
		for (int i = 0; i < numEliteEnemies; i++)
		{
			Vector3 spawnLocation = GenerateRandomVector3();
			SpawnObject(EliteEnemy, CheckSpawnCollision(spawnLocation));
		}

		//Spawn the initial interceptors in our scene
		for (int i = 0; i < numInterceptors; i++)
		{
			Vector3 spawnLocation = GenerateRandomVector3();
			SpawnObject(Interceptor, CheckSpawnCollision(spawnLocation));
		}

		//Spawn the initial enemy drones in our scene
		for (int i = 0; i < numEnemyDrones; i++)
		{
			Vector3 spawnLocation = GenerateRandomVector3();
			SpawnObject(EnemyDrone, CheckSpawnCollision(spawnLocation));
		}

		//Spawn the initial health packs in our scene
		for (int i = 0; i < numHealthPacks; i++)
		{
			Vector3 spawnLocation = GenerateRandomVector3();
			SpawnObject(HealthPack, CheckSpawnCollision(spawnLocation));
		}
	}

	/// <summary>
	/// Objects are counted by tag every frame, so spawned prefabs must carry exactly these tags, or
	/// the target is never reached and one spawns each frame.
	/// </summary>
	void Update ()
	{
		Enemies = GameObject.FindGameObjectsWithTag ("Enemy");
		EliteEnemies = GameObject.FindGameObjectsWithTag ("EliteEnemy");
		Interceptors = GameObject.FindGameObjectsWithTag ("Interceptor");
		EnemyDrones = GameObject.FindGameObjectsWithTag ("EnemyDrone");
		HealthPacks = GameObject.FindGameObjectsWithTag ("Pickup");

		//If we have fewer enemies than numEnemies, spawn one, also make sure these new enemies will not spawn in an asteroid 
		if (Enemies.Length < numEnemies) {
			Vector3 spawnLocation = GenerateRandomVector3();
			SpawnObject(Enemy, CheckSpawnCollision(spawnLocation));
		}

		//If we have fewer Elite enemies than numEliteEnemies, spawn one
		if (EliteEnemies.Length < numEliteEnemies)
		{
			Vector3 spawnLocation = GenerateRandomVector3();
			SpawnObject(EliteEnemy, CheckSpawnCollision(spawnLocation));
		}

		//If we have fewer Interceptors than numInterceptors, spawn one
		if (Interceptors.Length < numInterceptors)
		{
			Vector3 spawnLocation = GenerateRandomVector3();
			SpawnObject(Interceptor, CheckSpawnCollision(spawnLocation));
		}

		//If we have fewer EnemyDrones than numEnemyDrones, spawn one
		if (EnemyDrones.Length < numEnemyDrones)
		{
			Vector3 spawnLocation = GenerateRandomVector3();
			SpawnObject(EnemyDrone, CheckSpawnCollision(spawnLocation));
		}

		//If we have fewer health packs than numHealthPacks, spawn one
		if (HealthPacks.Length < numHealthPacks) {
			// Unlike the other types, health packs are placed without the overlap test.
			SpawnObject(HealthPack, GenerateRandomVector3());
		}
	}

	//A method that check to see if the spawnpoint has no sphere colliders, and if not recursively calls itt to try where it will look for the next random point
	public Vector3 CheckSpawnCollision(Vector3 spawnLocation)
	{
		//store the sphere collider list of new random position in a Collider Array
		Collider[] hit = Physics.OverlapSphere (spawnLocation, 5.0f);
		//if the array is empty return the Vector3 location
		if (hit.Length == 0)
		{
			// A radius of 5 means the point must be more than 5 units from every collider to be
			// accepted.
			return spawnLocation;
		}
		//if the array is not empty we call this method recursively to test a new location
		else
		{
			Debug.Log ("Spawn Collision Detected! Respawning Enemy");
			spawnLocation = GenerateRandomVector3 ();
			// Each retry recurses, so every failed attempt adds one stack frame until a free point
			// is found.
			return CheckSpawnCollision (spawnLocation);
		}
	}

	//Spawns the object at location
	public void SpawnObject(GameObject spawnObject, Vector3 spawnLocation)
	{
		// Uses the spawner's own rotation, unlike SpawnObjectAngled.
		Instantiate (spawnObject, spawnLocation, this.transform.rotation);
	}

	//Spawns the Object at location with a rotation
	public void SpawnObjectAngled(GameObject spawnObject, Vector3 spawnLocation, int x, int y, int z)
	{
		Vector3 rotation = new Vector3 (x, y, z);
		Instantiate (spawnObject, spawnLocation, Quaternion.Euler (rotation));
	}

	//Creates a random x, z coordinate location and checks to make sure it isn't around the player by a certain offset
	public Vector3 GenerateRandomVector3()
	{
		// The bounds are reversed here, but a float Random.Range still returns a value between
		// them, so both axes span -spawnRange to spawnRange.
		float randomX = Random.Range (spawnRange, -spawnRange);
		float randomZ = Random.Range (-spawnRange, spawnRange);

		// Points within spawnOffset of zero on either axis are rejected, which excludes a
		// cross-shaped band through the origin. With the defaults each axis passes 180 of 200
		// units, so about 81% of tries are accepted.
		if (Mathf.Abs (randomX) < spawnOffset || Mathf.Abs (randomZ) < spawnOffset) 
		{
			return GenerateRandomVector3 ();
		} 
		else 
		{
			// y is always 0, so every object spawns on the same horizontal plane.
			Vector3 randomSpawnLocation = new Vector3 (randomX, 0f, randomZ);
			return randomSpawnLocation;
		}
	}

}
