/*
 * Scrolls the renderer's main texture by adding speed times frame time to two offsets each frame,
 * resetting each offset to zero once it reaches 100.
 */
using UnityEngine;

public class MoveTexture : MonoBehaviour {
	
	float timeMoveY = 0;
	float timeMoveX = 0;
	
	public float speedY = 0.04F;
	public float speedX = 0.04F;
	
	void Update () {
		// Without a renderer the script disables itself, so Update stops running.
		if(!renderer){
			this.enabled = false;
			return;
		}
		
		timeMoveY += Time.deltaTime * speedY;
		timeMoveX += Time.deltaTime * speedX;
		
		try{
			renderer.material.mainTextureOffset = new Vector2(timeMoveX, timeMoveY);}
		catch(System.Exception ex)
		{
			Debug.LogError(ex.ToString());
		}
	
		if(timeMoveY >= 100)
			timeMoveY = 0;
		if(timeMoveX >= 100)
			timeMoveX = 0;
	}
}
