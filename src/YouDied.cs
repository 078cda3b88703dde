/*
 * Fills the death screen's sprite text with the final score, grouped into thousands, and the kill
 * counts per enemy type read from a new StaticController.
 */
using UnityEngine;

public class YouDied : MonoBehaviour {
	
		
	public SpriteText mySpriteText;
	public GameObject mySpriteText01;

	public void WriteScore(){
		
		mySpriteText01.active = true;
		StaticController StatCon = new StaticController();
		this.mySpriteText.Text = "Score - " + devideByThousand(StatCon.Score) + "\nPeasants - " + StatCon.Peasants + "\nKnights - " + StatCon.Knights+ "\nArchers - " + StatCon.Archers+ "\nLivestock - " + StatCon.Cows+ "\nFenris Wolf - " + StatCon.Fenris;
	}//end FN
	
	/// <summary>
	/// Walks the digits from last to first, putting a dot ahead of each digit whose distance from
	/// the end is a positive multiple of three, then reverses the result; 1234567 builds
	/// "765.432.1" and returns "1.234.567".
	/// </summary>
	public string devideByThousand(int score){
		string orgScoreAsString = string.Empty;
		
		for(int i = (score.ToString().Length-1); i>=0;i--){
			
			
			if(((score.ToString().Length-1) - i)%3 != 0){
				orgScoreAsString += score.ToString()[i];
				
			}else{
				
				if(i!= score.ToString().Length - 1){
					orgScoreAsString += "." + score.ToString()[i];
				}else{
					orgScoreAsString += score.ToString()[i];	
				}//if
			}//if
		}//for
		
		string tmpOrgScoreAsString = string.Empty;
		
		for(int i = (orgScoreAsString.Length-1); i>=0;i--){
			tmpOrgScoreAsString += orgScoreAsString[i];
		}//for
		
		return tmpOrgScoreAsString;
	}
}//EndClass YouDied
