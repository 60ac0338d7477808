using UnityEngine;

/// <summary>
/// Lighting of the loaded environment, registered as "EnvironmentSettings" for the character
/// renderers: the BRDF lookup texture and the cube map reflected by environment-mapped materials.
/// Either may be left unset.
/// </summary>
public class EnvironmentSettingsComponent : MonoBehaviour
{
	public Texture BRDFLighting;

	public Texture EnvironmentCubeMap;
}
