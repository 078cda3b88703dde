using UnityEngine;

public class skullItem : MonoBehaviour {
	
	private float alive = 10;
	public float power = 20;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0,0,1);
		// Unpicked skulls disappear after ten seconds.
		Destroy (this.gameObject,alive);
	}
	/// <summary>
	/// Removes the skull at once after the player collects it.
	/// </summary>
	internal void Remove()
	{
		Destroy(this.gameObject);
	}//FN
		
}
