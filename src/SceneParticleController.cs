using System.Collections;
using PathologicalGames;
using UnityEngine;

public class SceneParticleController : MonoBehaviour
{
    public static SceneParticleController Instance;
    public float lifeTime = 1f;

    void Awake()
    {
        Instance = this;
    }

    public void PlayParticle(string name, Vector3 pos, Transform parent, float delay)
    {
        StartCoroutine(IEPlayParticle(name, pos, parent, delay));
    }

    IEnumerator IEPlayParticle(string name, Vector3 pos, Transform parent, float delay)
    {
        yield return new WaitForSeconds(delay);
        SpawnPool pool = PoolManager.Pools["Particle"];
        Transform particle = pool.Spawn(name);
        particle.position = pos;
        if (parent != null)
            particle.parent = parent;
        yield return new WaitForSeconds(lifeTime);
        pool.Despawn(particle);
    }
}
