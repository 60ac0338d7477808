using UnityEngine;

// This is a configuration of the global lighting, fog, etc
[System.Serializable]
public class FogConfiguration
{
	public float linearStart;
	public Color color = Color.gray;
	public FogMode mode = FogMode.ExponentialSquared;
	public float density = 0.01f;
	public float linearEnd = 300.0f;

	
}

// This is a configuration of the global lighting, fog, etc
[ExecuteInEditMode]
public class RenderSettingsConfiguration : MonoBehaviour 
{
	public bool useFog = false;
	public Color ambientLight = Color.gray;
	public FogConfiguration fog = new FogConfiguration();

	/// <summary>
	/// With ExecuteInEditMode this also runs in the editor, so the scene settings are pushed
	/// whenever the component is enabled.
	/// </summary>
	void OnEnable()
	{
		Apply();
	}

	// This will apply all settings to the scene
	public void Apply()
	{
		RenderSettings.ambientLight = ambientLight;
				
		// Fog values are written even with fog off. Linear start and end apply only in Linear
		// mode, and density only in the exponential modes.
		RenderSettings.fog = useFog;
		RenderSettings.fogColor = fog.color;
		RenderSettings.fogMode = fog.mode;
		RenderSettings.fogDensity = fog.density;
		RenderSettings.fogStartDistance = fog.linearStart;
		RenderSettings.fogEndDistance = fog.linearEnd;
	}
}
