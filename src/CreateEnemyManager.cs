/*
 * Spawns enemy waves from a list of wave ids, scrolls their parent groups down the screen and
 * moves on when the current wave is cleared. StartGame fills waveIdList according to runModel and
 * spawns the first wave. After that, once the last enemy of the current wave is gone, RecycleEnemy
 * schedules LoadNextWave one second later. LoadNextWave then spawns the next wave after its delay,
 * opens a reward space, or handles running out of waves. Each wave gets its own parent object,
 * which Update moves down on every unpaused frame.
 */
using DG.Tweening;
using PathologicalGames;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CreateEnemyManager : MonoBehaviour
{
    public static CreateEnemyManager Instance = null;

    private void Awake()
    {
        Instance = this;
    }

    public enum RunModel
    {
        TestIDList,
        TestLevel,
        TextWujing,
        Run,
    }

    public RunModel runModel;
    public int curLevel;//当前的测试关卡
    public int waveIndex;//当前波次索引

    public bool isWujingModel;//是否是无尽模式
    public int invincibleWaveCount = 0;//无敌状态剩余波次
    public GameObject invincibleGO;//无敌状态光圈

    public int enemyTotalCount = 0;//敌人总数

    public List<string> waveIdList = new List<string>();//当前关卡波次ID
    private SpawnPool enemyPool;

    public float waveTransMoveSpeed = 4;//波次敌人集合的父节点的速度跟随背景父节点

    /// <summary>
    /// Groups are kept oldest first, and only the group at index 0 is ever removed, in
    /// RecycleEnemy.
    /// </summary>
    public List<Transform> waveTransList = new List<Transform>();//此链表中装的是敌人波次的父类
    /// <summary>
    /// Holds only the wave spawned most recently, because CreateWaveByID clears it; enemies of an
    /// earlier wave that are still alive are no longer tracked.
    /// </summary>
    public List<BaseEnemy> curWaveEnemy = new List<BaseEnemy>();//当前波次的敌人集合

    // Use this for initialization
    void Start()
    {
        enemyPool = PoolManager.Pools["EnemyPool"];
    }

    public void StartGame()
    {
        // TestIDList loads nothing, so waveIdList keeps whatever was assigned to the field, and it
        // must hold at least one id for LoadStartWave.
        if (runModel == RunModel.TestIDList)
        {
        }
        else if (runModel == RunModel.TestLevel)
        {
            waveIdList = GameLevelData.Instance.GetWaveIDList(curLevel);
            PlayerData.Instance.SetGameMode(PlayerData.GameMode.Level.ToString());
        }
        else if (runModel == RunModel.TextWujing)
        {
            isWujingModel = true;//无尽模式
            waveIdList = WuJingConfigData.Instance.GetIDList();
            PlayerData.Instance.SetGameMode(PlayerData.GameMode.WuJin.ToString());
        }
        else if (runModel == RunModel.Run)
        {
            isWujingModel = PlayerData.Instance.IsWuJinGameMode();//判断是无尽模式，还是闯关模式
            if (isWujingModel)
            {
                waveIdList = WuJingConfigData.Instance.GetIDList();
            }
            else
            {
                curLevel = PlayerData.Instance.GetSelectedLevel();
                waveIdList = GameLevelData.Instance.GetWaveIDList(curLevel);
            }
        }
        LoadStartWave();
    }
    void Update()
    {
        MoveWaveGroup();
    }

    void MoveWaveGroup()
    {
        if (GameData.Instance.IsPause)
        {
            return;
        }
        for (int i = 0; i < waveTransList.Count; i++)
        {
            // Translate without a Space argument moves along local axes, so at speed 4 each group
            // slides 4 units per second down its own y axis.
            waveTransList[i].Translate(0, -waveTransMoveSpeed * Time.deltaTime, 0);
        }
    }

    public void LoadStartWave() {
        // The first wave spawns at once and skips its configured delay and the reward-space and
        // boss checks of LoadNextWave. The invincibility counter is decremented here, but
        // EndInvincible is not called.
        StartCoroutine(CreateWaveByID(waveIdList[waveIndex]));
        waveIndex++;
        if (invincibleWaveCount > 0)
        {
            invincibleWaveCount--;
        }
    }

    public void LoadNextWave()
    {
        if (invincibleWaveCount > 0)
        {
            invincibleWaveCount--;
            // With a count of 3 and only LoadNextWave decrementing it, the third call reaches 0
            // and restores normal speed.
            if (invincibleWaveCount == 0)
            {
                EndInvincible();
            }
        }
        if (waveIndex < waveIdList.Count)
        {
            var curWaveID = waveIdList[waveIndex];
            if (EnemyWaveData.Instance.GetIsRewardSpace(int.Parse(curWaveID)))
            {
                // A reward-space wave spawns no enemies, but the index still advances past it
                // below.
                RewardSpace.Instance.Enter(int.Parse(curWaveID));
            }
            else
            {
                StartCoroutine(IECreateWaveByID(curWaveID));

                if (EnemyWaveData.Instance.GetIsBoss(int.Parse(curWaveID)))
                {
                    GamePlayerUIControllor.Instance.ShowLevelHint(LevelHintType.BossIsComming);
                    if (!PlayerController.Instance.BossFightModel || isWujingModel)//无尽模式
                    {
                        PlayerController.Instance.BossFightModel = true;
                    }
                }
            }

            waveIndex++;
        }
        else
        {
            // When the wave ids run out, level modes finish the level, endless Run steps back, and
            // TestIDList and TextWujing restart from wave 0.
            if ((runModel == RunModel.Run && isWujingModel == false) || runModel == RunModel.TestLevel)
            {
                //关卡结束.
                PlayerController.Instance.WaitToWin();
            }
            else if (runModel == RunModel.Run && isWujingModel)//如果是无尽模式,那么回退前几波
            {
                var backCount = WuJingConfigData.Instance.GetBackCount();//回退猝发波的数量
                // Endless mode steps back by the configured count and clamps at 0. With 10 waves
                // and a back count of 3, play resumes at index 7, without that wave's configured
                // start delay; the index then points one past it, as in LoadStartWave.
                waveIndex = waveIndex - backCount;
                waveIndex = waveIndex > 0 ? waveIndex : 0;
                StartCoroutine(CreateWaveByID(waveIdList[waveIndex]));
                waveIndex++;
            }
            else
            {
                waveIndex = 0;
                StartCoroutine(CreateWaveByID(waveIdList[waveIndex]));
                waveIndex++;
                // CreateWaveByID runs synchronously up to its first yield, so here curWaveEnemy
                // holds at most the first spawned item. If that item is not an enemy, or the wave
                // is empty, another load is scheduled one second later instead of waiting for
                // RecycleEnemy.
                if (curWaveEnemy.Count < 1)
                {
                    Invoke("LoadNextWave", 1);
                }
            }
        }

    }

    IEnumerator IECreateWaveByID(string ID)
    {
        float delay = EnemyWaveData.Instance.GetDelay(int.Parse(ID));//获取延时时间
        // The delay is counted with Time.deltaTime and stops advancing while the game is paused,
        // so a 2-second delay means 2 seconds of unpaused play.
        if (delay <= 0f)
        {
            StartCoroutine(CreateWaveByID(ID));
        }
        else
        {
            float timeCal = 0;
            while (timeCal < delay)
            {
                while (GameData.Instance.IsPause)
                {
                    yield return null;
                }
                timeCal += Time.deltaTime;
                yield return null;
            }
            StartCoroutine(CreateWaveByID(ID));
        }
    }

    IEnumerator CreateWaveByID(string ID)
    {
        // Clearing first makes RecycleEnemy ignore enemies left over from earlier waves, since
        // removing them returns false.
        curWaveEnemy.Clear();
        List<ItemContentStru> contentList = EnemyWaveData.Instance.GetContentList(int.Parse(ID));
        GameObject enemyWaveGroup = new GameObject();
        enemyWaveGroup.name = "WaveGroup:" + ID;
        enemyWaveGroup.transform.parent = transform;
        waveTransList.Add(enemyWaveGroup.transform);//每次生成一个波次父类到链表末尾
        for (int i = 0; i < contentList.Count; i++)
        {
            Transform trans = enemyPool.Spawn(contentList[i].prefabName);
            trans.gameObject.SetActive(true);
            trans.parent = enemyWaveGroup.transform;
            trans.localPosition = contentList[i].pos;
            trans.localRotation = contentList[i].rotate;
            trans.localScale = contentList[i].scale;
            ItemOtherInfo.Instance.SetOtherInfoOfTrans(trans, contentList[i].otherInfo);

            BaseItem item = trans.GetComponentInChildren<BaseItem>();
            // Items that do not move with the wave are moved under the manager itself, so
            // MoveWaveGroup does not scroll them and they do not count as children of the group.
            if (!item.isMoveWithWave)
                trans.parent = enemyWaveGroup.transform.parent;
            item.Init();
            BaseEnemy enemy = trans.GetComponentInChildren<BaseEnemy>();
            if (enemy != null)
            {
                curWaveEnemy.Add(enemy);
                enemyTotalCount++;
            }
            // One item is spawned per frame, so a wave of 10 items takes 10 frames to fill.
            yield return new WaitForEndOfFrame();
        }
        if (curWaveEnemy.Count > 0)
        {
            // The wave's drop prop goes to the last enemy added, which is the final enemy in spawn
            // order.
            curWaveEnemy[curWaveEnemy.Count - 1].dropProp = EnemyWaveData.Instance.GetDropProp(int.Parse(ID));
        }
        yield return null;
    }

    public void RecycleEnemy(BaseEnemy enemy)
    {
        // The anchor is moved under the pool before it is despawned so that it leaves the wave
        // group, which lets the group's childCount reach 0.
        enemy.parentAnchor.parent = enemyPool.transform;
        enemyPool.Despawn(enemy.parentAnchor);
        bool wasInWave = curWaveEnemy.Remove(enemy);
        if (curWaveEnemy.Count <= 0)
        {
            // Only the oldest group is checked, and it is destroyed only when nothing is still
            // parented under it.
            if (waveTransList.Count > 0 && waveTransList[0].childCount == 0)
            {
                Destroy(waveTransList[0].gameObject);
                waveTransList.RemoveAt(0);
            }
            // Each emptying of the list by its own enemy schedules one load, one second later.
            if (wasInWave)
                Invoke("LoadNextWave", 1f);
        }
    }

    public void StartInvincible(int waveCount = 3)
    {
        if (QualitySetting.deviceQualityLevel == DeviceQualityLevel.High)
        {
            PlayerParticleController.Instance.PlayFlyParticlce();
        }
        PlayerController.Instance.isInvincible = true;
        var move = BackgroundTypeManager.Instance.move;
        invincibleWaveCount = waveCount;
        invincibleGO.SetActive(true);
        // The background and the clouds tween to five times their current speed over 1 second, for
        // example from 2 to 10. EndInvincible divides by 5 again, which turns 10 back into 2.
        float backgroundSpeed = move.speed * 5;
        DOTween.To(() => move.speed, x => move.speed = x, backgroundSpeed, 1).SetId("SpeedUpBackground");
        float cloudSpeed = CloudMoveManager.Instance.speed * 5;
        DOTween.To(() => CloudMoveManager.Instance.speed, x => CloudMoveManager.Instance.speed = x, cloudSpeed, 1);
    }
    public void EndInvincible()
    {
        PlayerParticleController.Instance.StopFlyParticle();
        PlayerController.Instance.isInvincible = false;
        var move = BackgroundTypeManager.Instance.move;
        invincibleGO.SetActive(false);
        float backgroundSpeed = move.speed / 5;
        DOTween.To(() => move.speed, x => move.speed = x, backgroundSpeed, 1).SetId("SpeedDownBackground");
        float cloudSpeed = CloudMoveManager.Instance.speed / 5;
        DOTween.To(() => CloudMoveManager.Instance.speed, x => CloudMoveManager.Instance.speed = x, cloudSpeed, 1);
    }


    public void KillAll()
    {
        if (RewardSpace.Instance.isRewardSpace)
            return;
        PlayerController.Instance.isInvincible = true;
        AudioManger.Instance.PlaySound(AudioManger.SoundName.MustKill);
        // Stopping the named coroutine first makes a repeated KillAll restart the sequence instead
        // of running two at once. Stopping by name works because the coroutine is started by name.
        StopCoroutine("IEKillAll");
        StartCoroutine("IEKillAll");
    }

    IEnumerator IEKillAll()
    {
        BackgroundTypeManager.Instance.BlackGO.SetActive(true);

        //先用玩家播放大招，等待一段时间再杀所有的怪
        PlayerController.Instance.StartUltimate();
        float waitTime = 0.6f;
        float calWaitTime = 0;
        while (calWaitTime < waitTime)
        {
            while (GameData.Instance.IsPause)
            {
                yield return null;
            }
            calWaitTime += Time.deltaTime;
            yield return null;
        }
        PlayerController.Instance.ChangeToCoin(PlayerController.ChangeToCoinType.KillAllEnemy);
        yield return new WaitForSeconds(0.4f);
        // The invincibility set in KillAll is cleared here, at the end of the roughly 1-second
        // sequence.
        PlayerController.Instance.isInvincible = false;
        BackgroundTypeManager.Instance.BlackGO.SetActive(false);
    }
}
