using UnityEngine;

/// <summary>
/// Shows the running kill count of a spin, hammer or tramble attack, then the combo's result.
/// </summary>
public class ComboCounter : MonoBehaviour {
	
	public SpriteText counterText;
	
	public void UpdateCounter(int kills){
		counterText.Text = kills + " Kills";
	}
	
	public void finalize(float points, float comboPoints){
		counterText.Text = "Combo " + points + " -> " + comboPoints;
	}
}
