/*
 * Blinks the object's MeshRenderer, cycles its material color through colors, or both, each on a
 * repeating timer set up once in Start.
 */
using UnityEngine;

public class materalflux : MonoBehaviour {
	
	private MeshRenderer light1;
	private int curFluxInd;
	public float flashEvery = 1.0f;
	public float fluxEvery = 0.5f;
	public bool flashing;
	public float flashDelay;
	public bool colorFlux;
	public Color[] colors;
	public float fluxDelay;
	
	// Use this for initialization
	void Start () {
		light1 = GetComponent <MeshRenderer>();
		if (flashing) {
			
			InvokeRepeating ("FlashLight", flashDelay, flashEvery);
		
		}
		if (colorFlux){
			
			InvokeRepeating ("ColorFlux", fluxDelay, fluxEvery);
			
		}
		
	}
	
	void FlashLight () {
		light1.enabled = !light1.enabled;
	}
	
	void ColorFlux () {
		
		// The index advances before use, so the first call shows colors[1] (colors[0] if there is
		// only one) and the index wraps back to 0.
		curFluxInd ++;
		
		if (curFluxInd >= colors.Length){
			curFluxInd = 0;
		}		
		// Reading .material gives this renderer its own material copy, so other objects are
		// unaffected.
		light1.material.color = colors[curFluxInd];
	}
	
}
