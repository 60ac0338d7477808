/*
 * Every object in VFX is set inactive on enable and on disable; EnableObject switches one on by
 * its array index.
 */
using UnityEngine;

public class VFXEnableObject : MonoBehaviour {
	
	
	//holds the start and end steps
	public GameObject [] VFX;

	public void EnableObject(int i)
	{
		VFX[i].SetActive (true);
	}

	void OnEnable()
	{
		for (int i = 0; i < VFX.Length; ++i)
		{
			VFX[i].SetActive (false);
		}
	}

	void OnDisable()
	{
		for (int i = 0; i < VFX.Length; ++i)
		{
			VFX[i].SetActive (false);
		}
	}
}
