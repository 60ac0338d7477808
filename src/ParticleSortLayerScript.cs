/*
 * Sets this particle renderer's material render queue once, at Start, from renderQueue.
 */
using UnityEngine;

public class ParticleSortLayerScript : MonoBehaviour {
	
	public int renderQueue = 4000;
	void Start () {
		ParticleSystemRenderer ps = GetComponent<ParticleSystemRenderer>();
		ps.material.renderQueue = renderQueue;
	}
	
	void Update () {
	
	}
}
