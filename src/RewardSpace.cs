using System.Collections;
using UnityEngine;

public class RewardSpace : MonoBehaviour
{
    public static RewardSpace Instance;
    public bool isRewardSpace;
    public float rewardTime = 5f;

    void Awake()
    {
        Instance = this;
    }

    public void Enter(int waveId)
    {
        isRewardSpace = true;
        foreach (ItemContentStru item in EnemyWaveData.Instance.GetContentList(waveId))
        {
            BaseSceneProp.Create(item.prefabName, item.pos);
        }
        StartCoroutine(IEWaitToLeave());
    }

    IEnumerator IEWaitToLeave()
    {
        // Counts unpaused time only.
        float timeCal = 0;
        while (timeCal < rewardTime)
        {
            while (GameData.Instance.IsPause)
            {
                yield return null;
            }
            timeCal += Time.deltaTime;
            yield return null;
        }
        isRewardSpace = false;
        CreateEnemyManager.Instance.LoadNextWave();
    }
}
