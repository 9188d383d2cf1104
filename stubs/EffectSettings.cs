// Stands in for the effects pack's EffectSettings: only the IsVisible switch that FadeInOutParticles reads.
using UnityEngine;

public class EffectSettings : MonoBehaviour
{
    public bool IsVisible = true;
}
