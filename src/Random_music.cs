using UnityEngine;

public class Random_music : MonoBehaviour {
	
	public AudioClip song01;
	public AudioClip song02;	
	public AudioClip song03;
	public AudioClip song04;
	private AudioClip[] musicAudio = new AudioClip[4];
#region Run Only Once on Initialization
	void Start(){
		musicAudio[0] = song01;
		musicAudio[1] = song02;
		musicAudio[2] = song03;
		musicAudio[3] = song04;
		// Range with ints excludes the upper bound, so this picks index 0 to 3, one of the four
		// songs.
		AudioClip clip = musicAudio[UnityEngine.Random.Range(0, musicAudio.Length)];
		audio.clip = clip;
		// A stored music setting of 0 means music is on; the clip is still assigned when it is
		// off.
		if(PlayerPrefs.GetInt("music") == 0)
			audio.Play();
	}
	/*
	 * Chooses random audio track from the list and plays it if enabled in options 
	 */
#endregion
}
