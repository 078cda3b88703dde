/*
 * Loads prefabs from Resources into static fields so that other scripts, such as ScoreScript's
 * spawner, share one reference to each; Start then creates one Cow and at once calls removeMe on
 * it.
 */
using UnityEngine;

public class ResourceLoader : MonoBehaviour {	
	public GameObject Cow;
	
	public static GameObject BloodSplat;
	public static GameObject BloodSplatSmall;
	
	public static GameObject AnimationBlood;
	
	public static GameObject Death;
	
	public static GameObject passant;
	public static GameObject knight;
	public static GameObject archer;
	public static GameObject fenris;
	public static GameObject fire;
	
	#region Run Only Once on initalization
	void Awake(){
		// Awake runs before Start on objects present at scene load, so these fields are set before
		// ScoreScript spawns; a path that fails to load leaves its field null.
		BloodSplat = Resources.Load("ParticleFX/BloodSplat") as GameObject;
		BloodSplatSmall = Resources.Load("ParticleFX/BloodSplatSmall") as GameObject;
		
		AnimationBlood = Resources.Load("spriteAnimations/blood") as GameObject;
		
		Death = Resources.Load("ParticleFX/EnemyDeath") as GameObject;
		
		// ScoreScript compares its spawn argument with knight, archer and fenris by reference to
		// apply per-type caps.
		passant = Resources.Load("Enemies/peasantAttacker") as GameObject;
		knight = Resources.Load("Enemies/knight") as GameObject;
		archer = Resources.Load("Enemies/archer") as GameObject;
		fenris = Resources.Load("Enemies/fenris") as GameObject;
		fire = Resources.Load("spriteAnimations/fire animation house") as GameObject;
				
	}
	/*
	 * This will get all the resources wee need for not having to duplicate code everywhere
	 */
	#endregion
	
	#region Run Only Once on Initialization
	void Start () {
		// Cow must carry a SimpleAiMunk, or the removeMe call throws a null reference.
		GameObject objCowTemp = Instantiate(Cow, transform.position, Quaternion.identity) as GameObject;
		SimpleAiMunk goScriptTemp = objCowTemp.GetComponent(typeof(SimpleAiMunk)) as SimpleAiMunk;
		goScriptTemp.removeMe();
	}
	#endregion
}
