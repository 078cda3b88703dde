using UnityEngine;

/// <summary>
/// The archer's arrow: it removes itself a few seconds after it is fired.
/// </summary>
public class Arrow : MonoBehaviour {
	
	public float lifeTime = 3;
	
	void Start () {
		Destroy(gameObject, lifeTime);
	}
}
