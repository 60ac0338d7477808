using UnityEngine;

public class LightningBolt : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
		Material mat = renderer.material;
		// Each instance gets its own _StartSeed between 0 and 1000.
		mat.SetFloat("_StartSeed", Random.value*1000);
		renderer.material = mat;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
	}
}
