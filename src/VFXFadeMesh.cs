using UnityEngine;

public class VFXFadeMesh : MonoBehaviour 
{
	//This will hold the mesh
	public Renderer TargetMesh;
	public float FadeTime = 1f;

	void OnEnable()
	{
		// Reset to opaque on enable and disable so a reused object never starts faded.
		TargetMesh.material.SetFloat("_Alpha", 1);
	}

	void OnDisable()
	{
		TargetMesh.material.SetFloat("_Alpha", 1);
	}

	/// <summary>
	/// Linear from 1 to 0 over FadeTime seconds, tied to this GameObject.
	/// </summary>
	public void StartFade()
	{
		//This function will fade the object's transparency into fully transparent.
		LeanTween.value(gameObject, FadeMesh, 1, 0, FadeTime).setEase(LeanTweenType.linear);		
	}

	private void FadeMesh(float val)
	{
		TargetMesh.material.SetFloat("_Alpha", val);
	}
}
