using PathologicalGames;
using UnityEngine;

public class BaseSceneProp : BaseItem
{
    public int score;
    public float pickRadius = 0.8f;
    private bool isPicked;

    public override void Init()
    {
        isPicked = false;
    }

    void Update()
    {
        if (GameData.Instance.IsPause || isPicked)
            return;
        if (Vector3.Distance(transform.position, PlayerController.Instance.transform.position) < pickRadius)
        {
            isPicked = true;
            GetItem();
        }
    }

    public virtual void GetItem()
    {
        GameData.Instance.Score += score;
        SpawnPool pool = PoolManager.Pools["EnemyPool"];
        transform.parent = pool.transform;
        pool.Despawn(transform);
    }

    public static void Create(string prefabName, Vector3 pos)
    {
        Transform trans = PoolManager.Pools["EnemyPool"].Spawn(prefabName);
        trans.position = pos;
        trans.GetComponent<BaseSceneProp>().Init();
    }
}
