/*
 * Sets the start colour of each listed particle system to one given colour.
 */
using UnityEngine;

public class ParticleColorHelper : MonoBehaviour {

    public ParticleSystem[] _coloredParticleSystems;


    public void ChangeColor(Color fxColor)
    {
        foreach (var particleSystem in _coloredParticleSystems)
            particleSystem.startColor = fxColor;
    }
}
