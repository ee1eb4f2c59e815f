/*
 * Xunit tests that drive the example's game scene by stepping Host.Frame at Program.FrameTime and
 * then checking the shared singletons: the enemy manager, player, game data, pets, pools and
 * tables. Build makes the scene, and Start also sets a run model and a wave list before StartGame.
 * Run advances time while paused or unpaused. KillWaves waits for each wave group to appear, kills
 * it and collects its id. Because the tests read state only through Instance properties, each test
 * depends on Build replacing the previous test's scene before it reads anything.
 */
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;
using Model = CreateEnemyManager.RunModel;

// Each test builds the example's scene afresh and runs it frame by frame on the shipped tables.
public class GameTests
{
    /// <summary>
    /// Steps one frame after building, so callers read CreateEnemyManager.Instance and the other
    /// singletons only after the scene's first frame has run.
    /// </summary>
    static CreateEnemyManager Build(params string[] args)
    {
        Program.BuildScene(args);
        Host.Frame(Program.FrameTime);
        return CreateEnemyManager.Instance;
    }

    /// <summary>
    /// Builds with no arguments and writes the run model and wave ids before calling StartGame,
    /// which is the point where the tests expect those settings to apply.
    /// </summary>
    static CreateEnemyManager Start(Model model, params string[] waveIds)
    {
        CreateEnemyManager manager = Build();
        manager.runModel = model;
        manager.waveIdList = waveIds.ToList();
        manager.StartGame();
        return manager;
    }

    /// <summary>
    /// Steps whole frames until the accumulated time reaches seconds. Any positive value steps at
    /// least once, zero or a negative value steps nothing, and float rounding of the sum can add
    /// one extra frame.
    /// </summary>
    static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += Program.FrameTime)
        {
            Host.Frame(Program.FrameTime);
        }
    }

    static void KillWave()
    {
        // Copies the list before killing, so the loop is not affected if Dead changes curWaveEnemy
        // while it runs.
        CreateEnemyManager.Instance.curWaveEnemy.ToList().ForEach(enemy => enemy.Dead());
    }

    // Waits for each next wave group, lets it spawn and kills it; gives the waves' ids.
    static string[] KillWaves(int count)
    {
        // Reads the live list, so each iteration sees the groups that exist in the current frame.
        var groups = CreateEnemyManager.Instance.waveTransList;
        return Enumerable.Range(0, count).Select(i =>
        {
            // Gives up after 600 frames. If no group has appeared by then, groups[0] throws and
            // fails the test.
            for (int frame = 0; frame < 600 && groups.Count == 0; frame++)
            {
                Host.Frame(Program.FrameTime);
            }
            // Waits half a second so the group's enemies have spawned before they are killed.
            Run(0.5f);
            string name = groups[0].name;
            KillWave();
            // Strips the prefix from the group name, so "WaveGroup:4" becomes "4".
            return name.Replace("WaveGroup:", "");
        }).ToArray();
    }

    static int ActiveProps(string name)
    {
        // Counts only active props, so pooled props that have been switched off do not count.
        return Program.props.Count(p => p.gameObject.activeSelf && p.name == name);
    }

    [Fact]
    public void LevelPlaysItsWavesToAWin()
    {
        Build("Level", "1").StartGame();
        // Level 1's waves come in the order 1, 4, 3. After the last wave dies, 3.2 s is enough for
        // the win to register.
        Assert.Equal(new[] { "1", "4", "3" }, KillWaves(3));
        Run(3.2f);
        Assert.True(PlayerController.Instance.isWin);
    }

    [Fact]
    public void PauseStopsScrollingAndTheWaveDelay()
    {
        CreateEnemyManager manager = Start(Model.TestIDList, "1", "4");
        GameData.Instance.IsPause = true;
        Run(1);
        // While paused, the first enemy has not moved from its spawn height of 6.
        Assert.Equal(6f, manager.curWaveEnemy[0].transform.position.y);
        GameData.Instance.IsPause = false;
        Run(0.5f);
        Assert.True(manager.curWaveEnemy[0].transform.position.y < 6);

        // Wave 4 loads a second after the last enemy goes, then waits its 2 s delay.
        KillWave();
        // After 1.5 s, wave 4 has loaded and is half a second into its delay. Three paused seconds
        // would outlast that delay, so an empty group list shows the delay is held.
        Run(1.5f);
        GameData.Instance.IsPause = true;
        Run(3);
        Assert.Empty(manager.waveTransList);
        GameData.Instance.IsPause = false;
        Assert.Equal(new[] { "4" }, KillWaves(1));
    }

    [Fact]
    public void EndlessModeStepsBackWithoutLoadingAWaveTwice()
    {
        Build("WuJin").StartGame();
        // Endless mode goes back from 5 to 4 rather than loading 5 twice in a row.
        Assert.Equal(new[] { "1", "4", "5", "4", "5" }, KillWaves(5));
    }

    [Fact]
    public void TestRunModelsPlayTheirWaveLists()
    {
        Start(Model.TestIDList, "1", "4");
        // TestIDList loops its ids.
        Assert.Equal(new[] { "1", "4", "1", "4" }, KillWaves(4));

        CreateEnemyManager manager = Build("WuJin");
        manager.runModel = Model.TestLevel;
        // These settings replace the endless run that the WuJin arguments chose, and the test
        // expects the run to end in a win outside endless mode.
        manager.curLevel = 2;
        manager.StartGame();
        Assert.Equal(new[] { "1", "4", "5" }, KillWaves(3));
        Run(3.2f);
        Assert.True(PlayerController.Instance.isWin && !PlayerData.Instance.IsWuJinGameMode());

        // With no ids, TextWujing plays 1, 4, 5 and then goes back to 1.
        Start(Model.TextWujing);
        Assert.Equal(new[] { "1", "4", "5", "1" }, KillWaves(4));
    }

    [Fact]
    public void BossWarnsThenSwitchesFiringHalfwayThroughEachAttack()
    {
        CreateEnemyManager manager = Start(Model.TestIDList, "1", "3");
        KillWaves(1);
        // 1.1 s after the first wave dies, the boss warning is showing and the player is in boss
        // fight mode.
        Run(1.1f);
        Assert.True(GamePlayerUIControllor.Instance.levelHints[(int)LevelHintType.BossIsComming].activeSelf && PlayerController.Instance.BossFightModel);

        // Boss 1, from its wave's other info: attack 1 for 2 s, then 2; delays 0.5 and 1.
        Run(1.9f);
        BossEnemy boss = (BossEnemy)manager.curWaveEnemy.Single();
        Assert.Equal(AnimatorNameDefine.Attack1State, boss.animManager.curMotion);
        // Attack 1 starts at start point 1 with the 0.5 s delay.
        Assert.Equal((boss.bulletStartPos[1], 0.5f), (boss.curBulletStartPos, boss.curBulletDalayTime));
        GameData.Instance.IsPause = true;
        // Two paused seconds do not move the boss on to its next start point.
        Run(2);
        Assert.Same(boss.bulletStartPos[1], boss.curBulletStartPos);
        GameData.Instance.IsPause = false;
        Run(0.7f);
        // Halfway through the 2 s attack, the boss switches to start point 2 with a 1 s delay.
        Assert.Equal((boss.bulletStartPos[2], 1f), (boss.curBulletStartPos, boss.curBulletDalayTime));
        Run(1);
        Assert.Equal(AnimatorNameDefine.Attack2State, boss.animManager.curMotion);
    }

    [Fact]
    public void MechaStateEventsReachItsManager()
    {
        Build();
        MechaAnimatorManager mecha = PlayerController.Instance.GetComponentInChildren<MechaAnimatorManager>();
        // Playing the state directly checks that the animator's state events update curMotion.
        mecha.GetComponent<Animator>().Play(AnimatorNameDefine.ChuChangState);
        Assert.Equal(AnimatorNameDefine.ChuChangState, mecha.curMotion);
    }

    [Fact]
    public void RewardSpaceDropsItsContentAndIgnoresTheSuperAttack()
    {
        CreateEnemyManager manager = Start(Model.TestIDList, "1", "2", "4");
        KillWaves(1);
        Run(1.1f);
        // Killing wave 2's reward space drops two score props and one shield prop.
        Assert.Equal((2, 1), (ActiveProps("ScoreProp"), ActiveProps("ShieldProp")));
        manager.KillAll();
        // KillAll does not make the player invincible during a reward wave, and wave 4 still
        // follows.
        Assert.False(PlayerController.Instance.isInvincible);
        Assert.Equal(new[] { "4" }, KillWaves(1));
    }

    [Fact]
    public void SuperAttackTurnsTheWaveIntoCoins()
    {
        CreateEnemyManager manager = Start(Model.Run);
        manager.KillAll();
        Assert.True(PlayerController.Instance.isInvincible && BackgroundTypeManager.Instance.BlackGO.activeSelf);
        Assert.True(AudioManger.Instance.sounds[(int)AudioManger.SoundName.MustKill].isPlaying);
        Run(0.7f);
        // The super attack leaves exactly one pooled particle. The wave becomes three score props,
        // and the effects end within 1.1 s.
        Assert.Equal(1, PoolManager.Pools["Particle"].transform.childCount);
        Assert.Equal((0, 3), (manager.curWaveEnemy.Count, ActiveProps("ScoreProp")));
        Run(0.4f);
        Assert.False(PlayerController.Instance.isInvincible || BackgroundTypeManager.Instance.BlackGO.activeSelf);
    }

    [Fact]
    public void InvincibilitySpeedsTheBackgroundUpForItsWaves()
    {
        // The quality level is set before Build so the scene is made with the high setting.
        QualitySetting.deviceQualityLevel = DeviceQualityLevel.High;
        CreateEnemyManager manager = Start(Model.TestIDList, "1", "4", "1");
        manager.StartInvincible(2);
        Run(1.1f);
        // Invincibility makes the background and clouds move at 5 and 10, against 1 and 2 once it
        // ends.
        Assert.Equal((5f, 10f), (BackgroundTypeManager.Instance.move.speed, CloudMoveManager.Instance.speed));
        Assert.True(manager.invincibleGO.activeSelf && PlayerParticleController.Instance.flyParticle.activeSelf);
        KillWaves(2);
        Run(2.1f);
        Assert.False(PlayerController.Instance.isInvincible || PlayerParticleController.Instance.flyParticle.activeSelf);
        Assert.Equal((1f, 2f), (BackgroundTypeManager.Instance.move.speed, CloudMoveManager.Instance.speed));
    }

    [Fact]
    public void DronesOfTheSelectedPetTrailFireAndDieOnce()
    {
        // The arguments choose level 1 and pet 2, whose right drone is WingPlane2.
        Build("Level", "1", "2");
        PetController pets = PetController.Instance;
        Run(2);
        Assert.Equal("WingPlane2", pets.rightWingPlane.name);
        Assert.True(Vector3.Distance(pets.transform.position, PlayerController.Instance.transform.position) < 0.1f);

        // Bullet row 2: Bullet1 and Bullet2, 0.4 apart.
        pets.StartLaunch();
        Run(0.25f);
        var bullets = pets.leftWingPlane.bulletLaunch.bulletList;
        Assert.Equal(new[] { "Bullet1", "Bullet2" }, bullets.Select(b => b.name));
        // In bullet row 2, the two offsets of -0.2 and 0.2 put the bullets 0.4 apart, checked to
        // three decimals.
        Assert.Equal(0.4f, bullets[1].position.x - bullets[0].position.x, 3);
        Transform first = bullets[0];
        pets.StopLaunch();
        Assert.False(bullets.Any() || first.gameObject.activeSelf);

        pets.Dead();
        // Calling Dead a second time must not add a second death effect: the pool holds one
        // particle and the pet is parked at -10.
        pets.Dead();
        Assert.Equal(-10f, pets.transform.position.y);
        pets.EnterAnim();
        Run(0.8f);
        Assert.Equal(1, PoolManager.Pools["Particle"].transform.childCount);
        Assert.True(pets.transform.position.y > -4.5f);
    }

    [Fact]
    public void PickupsTakeEffectOnceWhereTheLastEnemyDied()
    {
        CreateEnemyManager manager = Start(Model.Run);
        Run(0.5f);
        Transform player = PlayerController.Instance.transform;
        // Moving the player onto the last enemy lets its drop be picked up at once.
        player.position = manager.curWaveEnemy.Last().transform.position;
        KillWave();
        Run(0.5f);
        Assert.Equal((1, 5), (PlayerController.Instance.powerState, GameData.Instance.Score));
        BaseSceneProp.Create("Shield", player.position);
        BaseSceneProp.Create("Coin", player.position);
        Run(0.5f);
        Assert.True(PlayerController.Instance.protectSheild.activeSelf);
        // The shield comes on and the coin adds 15, from 5 to 20, while the power state stays at
        // 1.
        Assert.Equal((1, 20), (PlayerController.Instance.powerState, GameData.Instance.Score));
    }

    [Fact]
    public void TablesReadTheirRows()
    {
        PlayerBulletData bullets = PlayerBulletData.Instance;
        Assert.Equal(new[] { "Bullet1", "Bullet2" }, bullets.GetPrefabName(2));
        // Row 2 has two bullets at speed 14 with the Accelerate change type.
        Assert.Equal((2, 14f, "Accelerate"), (bullets.GetCount(2), bullets.GetSpeed(2), bullets.GetSpeedChangeType(2)));
        Assert.Equal(new[] { (-0.2f, 0.5f), (0.2f, 0.5f) }, bullets.GetPositionInfo(2).Select(p => (p.pos.x, p.pos.y)));

        ItemContentStru boss = EnemyWaveData.Instance.GetContentList(3).Single();
        // Wave 3 holds a single boss at height 5, turned 180 degrees, scaled by 2, with other info
        // "1".
        Assert.Equal(("Boss", 5f, 180f, 2f, "1"), (boss.prefabName, boss.pos.y, boss.rotate.eulerAngles.y, boss.scale.x, boss.otherInfo));
    }
}
