using System;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

public class BaseBulletLaunch : MonoBehaviour
{
    public int bulletId;
    public float interval = 0.2f;
    public float screenEdge = 10f;
    public List<Transform> bulletList = new List<Transform>();
    private bool isLaunching;
    private float timeCal;

    public void StartLaunch()
    {
        isLaunching = true;
    }

    public void StopLaunch()
    {
        isLaunching = false;
    }

    void Update()
    {
        if (GameData.Instance.IsPause)
            return;
        PlayerBulletData data = PlayerBulletData.Instance;
        float speed = data.GetSpeed(bulletId);
        for (int i = bulletList.Count - 1; i >= 0; i--)
        {
            bulletList[i].Translate(0, speed * Time.deltaTime, 0);
            if (Math.Abs(bulletList[i].position.y) > screenEdge)
            {
                PoolManager.Pools["Player"].Despawn(bulletList[i]);
                bulletList.RemoveAt(i);
            }
        }
        if (!isLaunching)
            return;
        timeCal += Time.deltaTime;
        if (timeCal < interval)
            return;
        timeCal = 0;
        string[] names = data.GetPrefabName(bulletId);
        PlayerBulletPositionInfo[] positions = data.GetPositionInfo(bulletId);
        for (int i = 0; i < data.GetCount(bulletId); i++)
        {
            Transform bullet = PoolManager.Pools["Player"].Spawn(names[i % names.Length]);
            bullet.position = transform.position + positions[i].pos;
            bulletList.Add(bullet);
        }
    }

    public void RecycleAllBullet(bool isPlayEffect)
    {
        foreach (Transform bullet in bulletList)
        {
            PoolManager.Pools["Player"].Despawn(bullet);
        }
        bulletList.Clear();
    }
}
