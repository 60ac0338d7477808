using UnityEngine;

public class MC_AutoRotate : MonoBehaviour {

	public Vector3 rotation;

	// Update is called once per frame
	void Update () {
		// rotation is in degrees per second, so the spin is independent of frame rate.
		transform.Rotate (rotation * Time.deltaTime);
	}
}
