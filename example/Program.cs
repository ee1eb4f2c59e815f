using System;
using System.Collections.Generic;
using System.Linq;
using PathologicalGames;
using UnityEngine;

// The start: builds the scene and the prefabs as the engine would load them, with blank objects
// where art would be, and plays as a player would. Arguments: [Level|WuJin] [level] [pet].
public static class Program
{
    public const float FrameTime = 1 / 30f;
    public static readonly List<Transform> props = new List<Transform>();

    public static void Main(string[] args)
    {
        BuildScene(args);
        Host.Frame(FrameTime);
        CreateEnemyManager manager = CreateEnemyManager.Instance;
        PlayerController player = PlayerController.Instance;
        manager.StartGame();
        PetController.Instance.EnterAnim();
        PetController.Instance.StartLaunch();
        for (int frame = 1; frame <= 120 * 30 && !player.isWin; frame++)
        {
            if (frame % 120 == 0)
                manager.KillAll();
            if (frame == 60)
                manager.StartInvincible(3);
            // Flies towards the first pickup in sight.
            Transform prop = props.Find(p => p.gameObject.activeSelf);
            if (prop != null)
                player.transform.position = Vector3.Lerp(player.transform.position, prop.position, 0.2f);
            Host.Frame(FrameTime);
            if (frame % 30 == 0 || player.isWin)
                Console.WriteLine($"{frame / 30,3}s wave {manager.waveIndex} enemies {manager.curWaveEnemy.Count} score {GameData.Instance.Score} boss {player.BossFightModel}"
                    + $" reward {RewardSpace.Instance.isRewardSpace} invincible {player.isInvincible} win {player.isWin}");
        }
    }

    public static void BuildScene(string[] args)
    {
        Host.Reset();
        props.Clear();
        PlayerData data = PlayerData.Instance;
        data.SetGameMode(args.Length > 0 ? args[0] : "Level");
        data.selectedLevel = args.Length > 1 ? int.Parse(args[1]) : 1;
        data.selectedPet = args.Length > 2 ? int.Parse(args[2]) : 1;
        GameData.Instance.IsPause = false;
        GameData.Instance.Score = 0;

        SpawnPool enemyPool = Add<SpawnPool>("EnemyPool");
        enemyPool.prefabs["Enemy"] = () => Enemy<BaseEnemy>().transform;
        enemyPool.prefabs["Boss"] = () =>
        {
            BossEnemy boss = Enemy<BossEnemy>();
            boss.bulletStartPos = new[] { "Fire0", "Fire1", "Fire2" }.Select(name => Child(boss, name, true).transform).ToArray();
            return boss.transform;
        };
        enemyPool.prefabs["Coin"] = () => Prop<ScoreProp>(10);
        enemyPool.prefabs["Shield"] = () => Prop<ShieldProp>(5);
        enemyPool.prefabs["Upgrade"] = () => Prop<UpgradeProp>(5);
        SpawnPool playerPool = Add<SpawnPool>("Player");
        foreach (string name in new[] { "WingPlane1", "WingPlane2" })
        {
            playerPool.prefabs[name] = () => Add<BaseBulletLaunch>(name).gameObject.AddComponent<WingPlane>().transform;
        }
        Blanks(playerPool, "Bullet1", "Bullet2");
        Blanks(Add<SpawnPool>("Particle"), "FX_siwang02", "FX_dazhao");

        PlayerController player = Add<PlayerController>("Player");
        player.transform.position = new Vector3(0, -3, 0);
        player.protectSheild = Child(player, "Shield", false);
        GameObject mecha = Child(player, "Mecha", true);
        mecha.AddComponent<MechaAnimatorManager>();
        mecha.AddComponent<Animator>().behaviours.Add(new MechaAnimStateCallBack());
        Add<PetController>("Pets").transform.position = new Vector3(0, -10, 0);

        CreateEnemyManager manager = Add<CreateEnemyManager>("CreateEnemyManager");
        manager.runModel = CreateEnemyManager.RunModel.Run;
        manager.invincibleGO = Child(manager, "InvincibleRing", false);
        Add<RewardSpace>("RewardSpace");
        GamePlayerUIControllor ui = Add<GamePlayerUIControllor>("UI");
        ui.levelHints = new[] { Child(ui, "BossIsComming", false), Child(ui, "Win", false) };
        AudioManger audio = Add<AudioManger>("Audio");
        audio.sounds = new[] { Child(audio, "MustKill", true).AddComponent<AudioSource>() };
        Add<SceneParticleController>("SceneParticle");
        PlayerParticleController playerParticle = Add<PlayerParticleController>("PlayerParticle");
        playerParticle.flyParticle = Child(playerParticle, "Fly", false);
        BackgroundTypeManager background = Add<BackgroundTypeManager>("Background");
        background.move = Child(background, "Move", true).AddComponent<BackgroundMove>();
        background.BlackGO = Child(background, "Black", false);
        Add<CloudMoveManager>("Cloud").speed = 2f;
    }

    static T Add<T>(string name) where T : MonoBehaviour, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    static GameObject Child(Component parent, string name, bool active)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.SetActive(active);
        return child;
    }

    static void Blanks(SpawnPool pool, params string[] names)
    {
        foreach (string name in names)
        {
            pool.prefabs[name] = () => new GameObject(name).transform;
        }
    }

    static T Enemy<T>() where T : BaseEnemy, new()
    {
        T enemy = Add<T>(typeof(T).Name);
        enemy.parentAnchor = enemy.transform;
        enemy.gameObject.AddComponent<AnimatorManager>();
        enemy.gameObject.AddComponent<Animator>().behaviours.Add(new AnimatorStateCallBack());
        return enemy;
    }

    static Transform Prop<T>(int score) where T : BaseSceneProp, new()
    {
        T prop = Add<T>(typeof(T).Name);
        prop.score = score;
        props.Add(prop.transform);
        return prop.transform;
    }
}
