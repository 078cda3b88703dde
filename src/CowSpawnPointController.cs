using UnityEngine;
using System.Collections;

/// <summary>
/// On the score object: every spawnTime seconds a cow appears on a free cow spawn point, up to
/// maxCows at once.
/// </summary>
public class CowSpawnPointController : MonoBehaviour {
	
	public GameObject cow;
	public int maxCows = 2;
	public float spawnTime = 15;
	private int cowCount = 0;
	
	void Start () {
		InvokeRepeating("spawnCow", spawnTime, spawnTime);
	}
	
	void spawnCow(){
		if(cowCount >= maxCows)
			return;
		ArrayList freePoints = new ArrayList();
		foreach(CowSpawnPoint point in FindObjectsOfType(typeof(CowSpawnPoint))){
			if(!point.taken)
				freePoints.Add(point);
		}
		if(freePoints.Count == 0)
			return;
		CowSpawnPoint chosen = (CowSpawnPoint) freePoints[Random.Range(0, freePoints.Count)];
		GameObject newCow = Instantiate(cow, chosen.transform.position, Quaternion.identity) as GameObject;
		SimpleAiMunk cowScript = (SimpleAiMunk) newCow.GetComponent(typeof(SimpleAiMunk));
		cowScript.cowSpawn = chosen;
		chosen.taken = true;
		cowCount++;
		
		// The Viking targets only enemies in his list.
		GameObject viking = GameObject.FindWithTag("Viking");
		if(viking)
			((VikingJoystickControle) viking.GetComponent(typeof(VikingJoystickControle))).updateListOfEnemies();
	}
	
	public void deSpawn(){
		cowCount--;
	}
}
