using UnityEngine;

public class PlayerParticleController : MonoBehaviour
{
    public static PlayerParticleController Instance;
    public GameObject flyParticle;

    void Awake()
    {
        Instance = this;
    }

    public void PlayFlyParticlce()
    {
        flyParticle.SetActive(true);
    }

    public void StopFlyParticle()
    {
        flyParticle.SetActive(false);
    }
}
