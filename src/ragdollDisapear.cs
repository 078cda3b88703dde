using UnityEngine;

public class ragdollDisapear : MonoBehaviour {
		
	
	// Use this for initialization
	void Start () {
		// Ragdoll stays for three seconds, then is destroyed.
		Destroy(this.gameObject,3);
	}

	
}
