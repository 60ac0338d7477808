using UnityEngine;
using System.Collections;

public class RenderQueue : MonoBehaviour {
	
	public int Queue = 0;

	// Use this for initialization
	void Awake () {
	
		//The Main Menu's sms needs to be in front of the boards.
		renderer.material.renderQueue = Queue;
	}
	
	// Update is called once per frame
	void Update () {
		// Reapplied whenever it differs, so runtime edits to Queue take effect.
		if (Queue != renderer.material.renderQueue)
		{
			renderer.material.renderQueue = Queue;
		}
	}
}
