/*
 * Runs an endless attract animation on shared materials. Reel textures step vertically through
 * three positions, while sign textures slide horizontally in small steps and then blink. Each loop
 * coroutine restarts itself when it ends. OnEnable starts both loops with FLOAT_L at 1, so the
 * signs blink first and only then scroll from 0.
 */
using UnityEngine;
using System.Collections;

public class OFFSET_MATERIAL : MonoBehaviour {

	public Material[] LETREROS;
	public Material[] LETREROS2;
	public Material   REELS;
	public Material   REELS2;
	public float FLOAT_L;
	
	public int paso;
	

	void OnEnable () {
		
		FLOAT_L = 1;
		
		StartCoroutine(MOVE_OFFSET ());
		StartCoroutine(MOVE_REELS());
		
	}
	
	
	IEnumerator MOVE_REELS(){
		
		yield return new WaitForSeconds(0.05f);
		
		// paso cycles through 0, 1 and 2, giving vertical offsets of 0, 0.177 and 0.354 every 0.05
		// seconds; REELS2 also keeps a fixed 0.02 horizontal shift.
		REELS .SetTextureOffset("_MainTex",new Vector2(0,  float.Parse(paso.ToString())* .177f));
		REELS2.SetTextureOffset("_MainTex",new Vector2(.02f,float.Parse(paso.ToString())* .177f));
		
		paso++;
		
		if(paso == 3){
			paso = 0;  
		}
		
		StartCoroutine(MOVE_REELS());
	}
	
	IEnumerator MOVE_OFFSET () {
		
		// Clamps the overshoot. Starting from 0, 31 steps of 0.03225 reach about 0.99975 and the
		// 32nd gives about 1.032; this resets it to exactly 1, so the equality test below matches.
		if(FLOAT_L >= 1) {
			
			FLOAT_L = 1;		
		}
		
		for(int POSTEXTO = 0; POSTEXTO < LETREROS.Length; POSTEXTO++){
			
		    // Sign i is shifted down by i*0.0833, so each sign reads its own band; sign 3 sits at
		    // about 0.75.
		    LETREROS[POSTEXTO].SetTextureOffset("_MainTex",new Vector2(FLOAT_L,1f- (float.Parse(POSTEXTO.ToString()) * .0833f)));
			LETREROS[POSTEXTO].SetTextureScale ("_MainTex",new Vector2(1f,1f));
		}
		
		for(int POSTEXTO = 0; POSTEXTO < LETREROS2.Length; POSTEXTO++){
			
			
			if(POSTEXTO == 2){
			    LETREROS2[POSTEXTO].SetTextureOffset("_MainTex",new Vector2(FLOAT_L * -1f,1f + (float.Parse(POSTEXTO.ToString()))));
			}else{
				LETREROS2[POSTEXTO].SetTextureOffset("_MainTex",new Vector2(FLOAT_L,1f - (float.Parse(POSTEXTO.ToString()))));	
			}
			
			LETREROS2[POSTEXTO].SetTextureScale ("_MainTex",new Vector2(1f,1f));
		}
		
		if(FLOAT_L == 1){
			
			for(int POSTEXTO = 0; POSTEXTO < LETREROS.Length; POSTEXTO++){
				
				StartCoroutine(PARPADEO(POSTEXTO));
			}
			
			for(int POSTEXTO = 0; POSTEXTO < LETREROS2.Length; POSTEXTO++){
			
			    if(POSTEXTO == LETREROS2.Length-1){
				   // Only the last blink of LETREROS2 is awaited, about 3.1 seconds. All blinks
				   // start together and run the same length, so the scroll restarts once every
				   // sign has finished.
				   yield return StartCoroutine(PARPADEO2(POSTEXTO));  
				}else{
				
				   StartCoroutine(PARPADEO2(POSTEXTO));
				}
			}
			
			
			
			FLOAT_L = 0;
			
			
		}else{
			// Each step waits 0.2 seconds, so a full scroll from 0 to 1 takes about 6.4 seconds.
			FLOAT_L+=0.03225f;
			yield return new WaitForSeconds(.2f);
		}
		
		
		StartCoroutine(MOVE_OFFSET ());
	
	}
	
	IEnumerator PARPADEO(int ID){
		
		yield return new WaitForSeconds(.5f);
		// A scale of 0 maps the whole surface to one texture point, which hides the sign's image;
		// four off-and-on cycles follow.
		LETREROS[ID].SetTextureScale ("_MainTex",new Vector2(0f,0f));
		
		yield return new WaitForSeconds(.3f);
		LETREROS[ID].SetTextureScale ("_MainTex",new Vector2(1f,1f));
		
		yield return new WaitForSeconds(.3f);
		LETREROS[ID].SetTextureScale ("_MainTex",new Vector2(0f,0f));
		
		yield return new WaitForSeconds(.3f);
		LETREROS[ID].SetTextureScale ("_MainTex",new Vector2(1f,1f));
		
		yield return new WaitForSeconds(.3f);
		LETREROS[ID].SetTextureScale ("_MainTex",new Vector2(0f,0f));
		
		yield return new WaitForSeconds(.3f);
		LETREROS[ID].SetTextureScale ("_MainTex",new Vector2(1f,1f));
		
		yield return new WaitForSeconds(.3f);
		LETREROS[ID].SetTextureScale ("_MainTex",new Vector2(0f,0f));
		
		yield return new WaitForSeconds(.3f);
		LETREROS[ID].SetTextureScale ("_MainTex",new Vector2(1f,1f));
		
		yield return new WaitForSeconds(.5f);
		
	}
	
	IEnumerator PARPADEO2(int ID){
		
		yield return new WaitForSeconds(.5f);
		LETREROS2[ID].SetTextureScale ("_MainTex",new Vector2(0f,0f));
		
		yield return new WaitForSeconds(.3f);
		LETREROS2[ID].SetTextureScale ("_MainTex",new Vector2(1f,1f));
		
		yield return new WaitForSeconds(.3f);
		LETREROS2[ID].SetTextureScale ("_MainTex",new Vector2(0f,0f));
		
		yield return new WaitForSeconds(.3f);
		LETREROS2[ID].SetTextureScale ("_MainTex",new Vector2(1f,1f));
		
		yield return new WaitForSeconds(.3f);
		LETREROS2[ID].SetTextureScale ("_MainTex",new Vector2(0f,0f));
		
		yield return new WaitForSeconds(.3f);
		LETREROS2[ID].SetTextureScale ("_MainTex",new Vector2(1f,1f));
		
		yield return new WaitForSeconds(.3f);
		LETREROS2[ID].SetTextureScale ("_MainTex",new Vector2(0f,0f));
		
		yield return new WaitForSeconds(.3f);
		LETREROS2[ID].SetTextureScale ("_MainTex",new Vector2(1f,1f));
		
		yield return new WaitForSeconds(.5f);
		
	}
	
	
}
