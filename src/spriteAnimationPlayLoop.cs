/*
 * Plays a sprite-sheet animation by shifting the main texture offset on objSpriteRender's
 * material, advancing one frame every 1/animationFrameRate seconds between AnimationMin and
 * AnimationMax. While RunAnimation is true, Update picks either the looping path or the one-shot
 * path. Both paths step frames and compute offsets the same way, but the one-shot path destroys
 * this object when AnimationMax is reached.
 */
using UnityEngine;

public class spriteAnimationPlayLoop : MonoBehaviour {
	
	int i;
	public float animationFrameRate = 11;
	public float AnimationMin = 11;
	public float AnimationMax = 20;
	public float spriteSheetTotalRow = 5;
	public float spriteSheetTotalHigh = 4;
	private float frameNumber = 1;
	public bool RunAnimation = true;
	public bool loop = false;
	
	
	float randomN;
	public bool randomOn = false;
	float animationTime;
	
	Vector2 spriteSheetCount;
	
	Vector2 spriteSheetOffset;
	
	public GameObject objSpriteRender;
	
	void Start () 
	{
		if (randomOn == true){
			randomN = Random.Range(AnimationMin,AnimationMax);
			frameNumber = randomN;
		}
		
	}
	
	void Update () 
	{
		if(RunAnimation == true)
		{
			if (loop == true){
					ProcessAnimationLoop();
			}else{
					ProcessAnimationOnce();
			}
			
		}
	}
	
	/// <summary>
	/// Processes the animation loop.
	/// </summary>
	void ProcessAnimationLoop()
	{
		animationTime -= Time.deltaTime;
		if (animationTime <= 0.0) 
		{
			frameNumber ++;
			// Clamping to AnimationMax + 1 lets the check below wrap a past-the-end frame back to
			// AnimationMin; with the defaults 11 to 20, frame 21 becomes 11.
			frameNumber = Mathf.Clamp(frameNumber, AnimationMin, AnimationMax + 1);
			if(frameNumber > AnimationMax)
			{
				frameNumber = AnimationMin;
			}			
			animationTime += 1.0f / animationFrameRate;
		}
		spriteSheetCount.y = 0;
		i = (int) frameNumber;		
		// The sheet is read four frames per row: frame 11 is reduced twice to i = 3, giving column
		// 2 on row 2.
		while (i > 4){
			spriteSheetCount.y ++;
			i -= 4;
			}

		spriteSheetCount.x = i - 1;		
		spriteSheetOffset = new Vector2(1.0f + spriteSheetCount.x / spriteSheetTotalRow,1.0f - spriteSheetCount.y / spriteSheetTotalHigh);
		objSpriteRender.renderer.material.SetTextureOffset("_MainTex",spriteSheetOffset);	
	}
	
	
	/// <summary>
	/// Processes the animation once.
	/// </summary>
	void ProcessAnimationOnce()
	{
		animationTime -= Time.deltaTime;
		if (animationTime <= 0.0) 
		{
			frameNumber ++;
			frameNumber = Mathf.Clamp(frameNumber, AnimationMin, AnimationMax + 1);
			if(frameNumber > AnimationMax)
			{
				frameNumber = AnimationMin;
			}			
			animationTime += 1.0f / animationFrameRate;
		}
		spriteSheetCount.y = 0;

		i = (int) frameNumber;		
		while (i > 4){
			spriteSheetCount.y ++;
			i -= 4;
			}

		spriteSheetCount.x = i - 1;		
		spriteSheetOffset = new Vector2(1.0f + spriteSheetCount.x / spriteSheetTotalRow,1.0f - spriteSheetCount.y / spriteSheetTotalHigh);
		objSpriteRender.renderer.material.SetTextureOffset("_MainTex",spriteSheetOffset);	
		
		// Checked after the offset is set, so the last frame is drawn before the object is
		// destroyed.
		if(frameNumber == AnimationMax)
		{
			Destroy(this.gameObject);
		}
		
	}//FN
	
	public void ResetAnim(){
		animationTime = 0.0f;
		frameNumber = 1;
	}//FN
	
}
