using UnityEngine;

/// <summary>
/// A place a cow stands; taken while its cow lives.
/// </summary>
public class CowSpawnPoint : MonoBehaviour {
	
	public bool taken;
	
	public void vacate(){
		taken = false;
	}
}
