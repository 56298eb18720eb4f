/// <summary>
/// Particle kinds. The value indexes Particles.m_Particles, so the prefab array follows this order.
/// </summary>
public enum ParticleJongryu
{
    BubbleParticle,
    ClothesWear,
    CookSmoke,
    Dodisease,
    DodiseaseB,
    DodiseaseC,
    DodiseaseD,
    HealingParticle,
    MappeSplashParticle,
    MixingParticle,
    XrayParticle
}
