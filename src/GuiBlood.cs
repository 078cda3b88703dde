using UnityEngine;

/// <summary>
/// A blood overlay, shown while the Viking's health is below its own threshold.
/// </summary>
public class GuiBlood : MonoBehaviour {
	
	public float showBelow = 50;
	
	public void Hit(float health){
		renderer.enabled = health < showBelow;
	}
}
