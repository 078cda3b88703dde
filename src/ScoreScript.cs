using UnityEngine;
using System.Collections;

public class ScoreScript : MonoBehaviour {
    public float score;
    public float archer;
    public float passant;
    public float knight;
	public float fenris;
    public float animal;
	public float escaped;
	public bool playerdead;
	
    public GameObject objPlayer;
    private VikingJoystickControle vikingControlScript;
    /// <summary>
    /// Enemies spawn at a random entry of this array, so the level needs at least one SpawnPoint.
    /// </summary>
    private SpawnPoint[] spawnPointsArray;
	
    private string chosenGameMode; //Set from main menu
    private float amountToUnlockHardMode;
    private float amountToUnlockGodMode;
	
	public bool isPowerUpSpawnsEnabled = true; //used to start and pause corutine for spawning powerups
	/// <summary>
	/// A hard cap on enemies alive at once; spawning stops at this count whatever the per-type
	/// targets are.
	/// </summary>
	private int maxEnemies = 12; //max number of enemies allowed

	//spawn control:
	private int maxKnights = 6;
	private int maxArchers = 4;
	private int maxFenris = 1;
	
	/// <summary>
	/// getRandomPower draws from 1 to numPowerUps - 1, so 5 gives the four power types.
	/// </summary>
	private int numPowerUps = 5;//minimum 3
	public float powerUpThreshold = 150; //number of seconds until new powerup
	
	public System.Collections.ArrayList usedPowerUps = new System.Collections.ArrayList();
	
#region Spawn Control variables
	private float munkSpawnSpeed = 3; //ratio
	/// <summary>
	/// Target count = kills / speed + beginAt. Peasants start at 10 with no kills; a negative
	/// beginAt delays a type until enough kills.
	/// </summary>
	private int munkSpawnBeginAt = 10; //beginspawn at how many passant
		
	private float knightSpawnSpeed = 12; //ratio
	private int knightSpawnBeginAt = -2; //beginspawn at how many knights
	
	private float archerSpawnSpeed = 12; //ratio
	private int archerSpawnBeginAt = -5; //beginspawn at how many archers
	
	private float fenrisSpawnSpeed = 15; //ratio
	private int fenrisSpawnBeginAt = -10; //beginspawn at how many fenris'
#endregion
	
	public SpriteText ScoreWrite;
	
	/// <summary>
	/// Seeded peasant kills for the harder modes so they open with more enemies; setFinalScore
	/// subtracts them again.
	/// </summary>
	private float killsInBerserker = 40;
	private float killsInGod= 80;
	
	#region Run Only Once on initialization
	void Awake(){
		amountToUnlockHardMode = CheckMode.BeserkerScore; // Required to unlock hard mode stored as PlayerPref variable
		amountToUnlockGodMode = CheckMode.GodScore; // Required to unlock GOD mode stored as PlayerPref variable
		// Start reads the Viking's component, so the tagged player must exist by then.
		objPlayer = GameObject.FindGameObjectWithTag("Viking");
	}
	/*
	 * Playerobject can be null initially if using GameController object to init level and load screens.
	 */
	#endregion
	
	#region Run Only Once on Initialization
	void Start () {
		chosenGameMode = PlayerPrefs.GetString("Mode");
#region Get Levelobjects to work with!
		vikingControlScript = (VikingJoystickControle) objPlayer.GetComponent("VikingJoystickControle");
		spawnPointsArray = FindObjectsOfType(typeof(SpawnPoint)) as SpawnPoint[];
		
		playerdead = false;
		
		// The loop waits first, so the first power-up comes only after powerUpThreshold seconds.
		StartCoroutine(isPowerUpSpawn(powerUpThreshold)); 
#endregion
		
		initialSpawn();
	}
	/* 
	 * Get gameobjects/finalize corutines/on initial spawn etc.
	 */
	#endregion
	
	#region Powerup-Spawncontrol
	/*
	 * Spawn powerups and restart corutine
	 */
	private IEnumerator isPowerUpSpawn(float wait){
		// The loop ends when the player is gone or spawning is disabled; StartPowerSpawn starts a
		// new loop.
		while(objPlayer != null && isPowerUpSpawnsEnabled){
			yield return new WaitForSeconds(wait); 
			getRandomPower();
		}		
	}
	/// <summary>
	/// spawnPowerUp clears isPowerUpSpawnsEnabled, so the running loop ends after the current drop.
	/// </summary>
	public void StartPowerSpawn(){
		StartCoroutine(isPowerUpSpawn(powerUpThreshold));
	}
	/*
	 * Pausecontrol of powerspawn
	 */
	#endregion
	
	#region Pause scorecalulation
	//Pausbutton does not implement this pause!!
	private void pauseGame () {
		Time.timeScale = 0F;
	}
	/*
	 * Pause game by setting timescale to 0
	 */
	#endregion
	
#region Initial enemy control
	private void initialSpawn(){
		if(chosenGameMode == "Normal"){
			updateScore(0 , "None");
		}
		else if(chosenGameMode == "Berserker"){
			// With 40 seeded kills, the peasant target becomes 40/3 + 10 = 23, before the enemy
			// cap applies.
			passant = killsInBerserker;
			updateScore(amountToUnlockHardMode , "None");
		}
		else if(chosenGameMode == "God"){
			passant = killsInGod;
			updateScore(amountToUnlockGodMode , "None");
		}
	}
	/*
	 * Initial enemy spawn depending on difficulty
	 */
#endregion
		
#region Enemy Control Logic
		
	private void initSpawnProcedure(int typeCounter, float spawnSpeed, int typeCounterBeginAt, Object type){
		int totalSum = (int)knight + (int)passant + (int)archer ;
		// Fenris kills are not in the sum. Example for knights: 36 kills gives 36/12 - 2 = 1
		// knight. With 30 kills it gives 0.5, which truncates to 0.
		int spawnOfType = (int)( (1/spawnSpeed) * totalSum + typeCounterBeginAt); //ratio of ALL the types spawned
		
		// The caps match by prefab reference, so type must be one of the ResourceLoader statics.
		if(type == ResourceLoader.knight && spawnOfType > maxKnights){
			spawnOfType = maxKnights;    //knight max
		}
		if(type == ResourceLoader.archer && spawnOfType > maxArchers){
			spawnOfType = maxArchers;	//archer max
		}
		if(type == ResourceLoader.fenris && spawnOfType > maxFenris){
			spawnOfType = maxFenris;	//fenris max
		}

		// The target is passed as the count to reach, so only the shortfall (target minus alive)
		// is spawned.
		if(spawnOfType > typeCounter && spawnOfType >= 1 && objPlayer != null){ //spawn som mere	
			spawnNpc(typeCounter, spawnOfType, type);
		}
	}
	/*
	 * Differentkinds of enemies are spawned depending on the current distribution of enemytypes and how far the players are into gameplay. (decreased spawn speed towards the end)
	 * Enemies like munk(passant) are spawned more frequently and knights etc less frequent but in decreasing intervals!
	 */
	private void spawnNpc(int actualTypeCounter, int intentedTypeCounter, Object objectToSpawn){
		for (int i = 0; i < intentedTypeCounter-actualTypeCounter; i++){
			// The check runs on every pass because each spawn refreshes the enemy list and may
			// reach the cap.
			if(vikingControlScript.enemies.Length < maxEnemies){	//max number enemies - only difference between diff modes
				int tempSpawnPoint = Random.Range(0,spawnPointsArray.Length);
				
				Instantiate(objectToSpawn, spawnPointsArray[tempSpawnPoint].CurrentPosition, Quaternion.identity);	//Spawn.....
				vikingControlScript.updateListOfEnemies();	
			}
		}
	}
	/*
	 * Spawns new enemies of type
	 */
#endregion
	
	//Update score function (only adding points)
	internal void updateScore(float points){
		score += points;
		ScoreWrite.Text = score.ToString();
	}
	
	//Update score function (add enemy to "dictionary")
	internal void updateScore(float points, string enemyTypeString){
		// Guards the first call from Start's initialSpawn path ordering; the loop below still
		// reads vikingControlScript.
		if(vikingControlScript!=null){
			vikingControlScript.updateListOfEnemies(); //for the badcode in SmackEnemy(remove onDestroy)
		}
		
		switch(enemyTypeString) {
		case "AttackKnight":
			knight++;
			break;
		case "Archer":
			archer++;
			break;
		case "Animal":
			animal++;
			break;
		case "Fenris":
			fenris++;
			break;
		case "Escaped":
				escaped++;
				break;
		// Power-ups and the initial seed pass "None" so they add points without counting a kill.
		case "None": //case for powerups do nothing default is peasant
			break;
		default: // Everything else (also for normal peasants)
			passant++;
			break;
		}
		score += points;
		ScoreWrite.Text = score.ToString();
		
#region Updating current inview distribution of enemytypes
		int tempMunkCounter = 0; //used for spawncontrol
		int tempArcherCounter = 0; //same but..
		int tempKnightCounter = 0; //same but..
		int tempWolfCounter = 0;
		
		// A wolf that is also flagged as archer is counted only as a wolf, because of the else-if
		// below.
		for(int i = 0; i < vikingControlScript.enemies.Length; i++){//wonder if it is faster to do bollean comparison of different inview bools!
			SimpleAiMunk scriptRef = vikingControlScript.enemies[i].GetComponent(typeof(SimpleAiMunk)) as SimpleAiMunk;
			if(scriptRef.AttackMunk){
				tempMunkCounter++;
			}
			if(scriptRef.AttackKnight){
				tempKnightCounter++;
			}
			if(scriptRef.fenris){
				tempWolfCounter++; 
			}
			else if(scriptRef.AttackArcher){
				tempArcherCounter++;
			}
		}		
#endregion
		
		//should happen when an enemytype dissapears - when smacked or simply runs to far away from target!
		if(vikingControlScript.enemies.Length < maxEnemies){
			initSpawnProcedure(tempArcherCounter, archerSpawnSpeed, archerSpawnBeginAt, ResourceLoader.archer);//archer spawn control
			initSpawnProcedure(tempKnightCounter, knightSpawnSpeed, knightSpawnBeginAt,ResourceLoader.knight);//knight spawn control
			initSpawnProcedure(tempWolfCounter, fenrisSpawnSpeed, fenrisSpawnBeginAt, ResourceLoader.fenris); 
			initSpawnProcedure(tempMunkCounter, munkSpawnSpeed, munkSpawnBeginAt,ResourceLoader.passant); //peasant spawn control
		}
	}
	
	private void getRandomPower(){
		// The result is 1 to 4, because the upper bound is exclusive.
		int chosenPower = Random.Range(1,numPowerUps);
		SpecialPower.powerType type;
		switch(chosenPower) {
		case 1:
			type = SpecialPower.powerType.Sword;
			break;
		case 2:
			type = SpecialPower.powerType.Hammer;
			break;
        case 3:
			type = SpecialPower.powerType.Tramble;
			break;
		case 4:
			type = SpecialPower.powerType.Axe;
			break;
		default:
			Debug.LogError("No power exist at that index");
			type = SpecialPower.powerType.Axe;
			break;
		}
		
		if(objPlayer != null)
			spawnPowerUp(type, objPlayer.transform.position);
	}
	
	
	private void spawnPowerUp(SpecialPower.powerType chosenPower, Vector3 PlayerPosition){
		
		// The prefab name is built from the enum name, so each powerType needs a matching Props
		// resource.
		GameObject go =  Resources.Load("Props/box01" + chosenPower.ToString() + "_obstacle") as GameObject;
		
		// Moves the loaded prefab itself; the clone then appears 6 units up and 2 ahead of the
		// player.
		go.transform.position = new Vector3(PlayerPosition.x, 6, PlayerPosition.z + 2);
		Instantiate(go);
		vikingControlScript.updateListOfEnemies();
		
		this.StopCoroutine("isPowerUpSpawn"); //prevents overlapping powerspawns
		isPowerUpSpawnsEnabled = false; //hackish way to restart corutine after time restart!
	}
	
	/*
	 * Set up for spawning powerup based on player position and chosen level power object
	 */
	
	internal void setFinalScore(){
		// Removes the seeded kills so the final peasant count shows only kills the player made.
		if(PlayerPrefs.GetString("Mode") == "Berserker"){
			passant -= killsInBerserker;
		}
		if(PlayerPrefs.GetString("Mode") == "God"){
			passant -= killsInGod;
		}
		StaticController finalstats = new StaticController();
        finalstats.Cows = (int) animal;
        finalstats.Peasants = (int) passant;
        finalstats.Knights = (int) knight;
        finalstats.Archers = (int) archer;
		finalstats.Fenris = (int) fenris;
	    finalstats.Score = (int) score;
		finalstats.Escaped = (int)escaped;
		
		RoarCoolDown roarTimerToStop = FindObjectOfType(typeof(RoarCoolDown)) as RoarCoolDown;
		roarTimerToStop.StopRoarCounter();
	}
}
