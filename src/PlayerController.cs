using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public static PlayerController Instance;

    public enum ChangeToCoinType
    {
        KillAllEnemy,
    }

    public bool BossFightModel;
    public bool isInvincible;
    public bool isWin;
    public int powerState;
    public GameObject protectSheild;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        GetComponentInChildren<MechaAnimatorManager>().Init();
    }

    public void WaitToWin()
    {
        Invoke("Win", 2f);
    }

    void Win()
    {
        isWin = true;
        PetController.Instance.StopLaunch();
        GamePlayerUIControllor.Instance.ShowLevelHint(LevelHintType.Win);
    }

    public void StartUltimate()
    {
        SceneParticleController.Instance.PlayParticle("FX_dazhao", transform.position, null, 0f);
    }

    public void ChangeToCoin(ChangeToCoinType type)
    {
        foreach (BaseEnemy enemy in new List<BaseEnemy>(CreateEnemyManager.Instance.curWaveEnemy))
        {
            BaseSceneProp.Create("Coin", enemy.transform.position);
            enemy.Dead();
        }
    }

    public void StartProtectSheild()
    {
        protectSheild.SetActive(true);
    }

    public void UpgradeState()
    {
        powerState++;
    }
}
