using UnityEngine;

public class VFXFollow : MonoBehaviour {
	
	public GameObject Target;
	public GameObject VFX;

	/// <summary>
	/// VFX copies Target's local x and z but keeps its own y. Both are local, so they line up only
	/// under a shared parent space.
	/// </summary>
	private Vector3 _targetPos;
	private Vector3 _myPos;
	// Use this for initialization
	void Start ()
	{
		//Check if Target and VFX is there.
		if (Target == null || VFX == null)
		{
			//Do something. Disable this for now
			enabled = false;
			// Without both references, Update is switched off for good.
			return;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		//Get target position
		_targetPos = Target.transform.localPosition;
		//set my x
		_myPos.x = _targetPos.x;
		//set my y
		_myPos.y = VFX.transform.localPosition.y;
		//set my z
		_myPos.z = _targetPos.z;
		//Apply the new pos
		VFX.transform.localPosition = _myPos;
	}
}
