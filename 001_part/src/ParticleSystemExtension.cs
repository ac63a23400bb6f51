using UnityEngine;

/// <summary>
/// Sets how many particles a second a particle system emits.
/// </summary>
public static class ParticleSystemExtension
{
    public static void SetEmissionRate(this ParticleSystem particleSystem, float emissionRate)
    {
        particleSystem.emissionRate = emissionRate;
    }
}
