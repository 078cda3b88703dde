using UnityEngine;

/// <summary>
/// The health bar: its length (x scale) is health / 100, never below 0.
/// </summary>
public class HealthScript : MonoBehaviour {
	
	public void updateHealth(float health){
		float length = health / 100;
		if(length < 0)
			length = 0;
		transform.localScale = new Vector3(length, transform.localScale.y, transform.localScale.z);
	}
}
