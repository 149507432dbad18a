/*
 * Holds the three colour gradients that LightingManager samples with the day fraction, from 0 to
 * 1, for ambient, sun and fog colour.
 */
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName = "Lighting Preset", menuName = "Scriptables/Lighting Preset", order = 1)]
public class LightingPreset : ScriptableObject
{
    public Gradient AbientColor;
    public Gradient DirectionalColor;
    public Gradient FogColor;
}
