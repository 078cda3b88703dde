/*
 * On wake, spawns the Cow prefab and at once calls removeMe on its SimpleAiMunk.
 */
using UnityEngine;

public class killCow : MonoBehaviour {
	
	public GameObject Cow;
	// Use this for initialization
	void Awake () {
		GameObject COW = (GameObject)Instantiate(Cow);
		SimpleAiMunk cowEnemy = (SimpleAiMunk) COW.GetComponent(typeof(SimpleAiMunk));
		cowEnemy.removeMe();
	}
}
