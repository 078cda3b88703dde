/*
 * After waitTime seconds, stops this object's own particle emitter and starts boom01 instead.
 */
using UnityEngine;
using System.Collections;

public class ParticleHammer : MonoBehaviour { 
	
	public ParticleEmitter boom01;
	public int waitTime;
	
	public void Start() {
		StartCoroutine(waitForIt());
	}
	
	IEnumerator waitForIt()
	{
    	yield return new WaitForSeconds(waitTime);
		particleEmitter.emit = false;
		boom01.emit = true;
	}
}
