using UnityEngine;

public class healthItem : MonoBehaviour {
	
	private float alive = 10;
	public float power = 20;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0,5,0);
		// Called every frame, but the item still vanishes about ten seconds after pickup spawn.
		Destroy (this.gameObject,alive);
	}
	/// <summary>
	/// Removes the item at once after the player picks it up.
	/// </summary>
	internal void Remove()
	{
		Destroy(this.gameObject);
	}//FN
		
}
