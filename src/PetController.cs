/*
 * Keeps two spawned wing planes flanking the player. Awake publishes Instance. Start fetches the
 * "Player" pool and the player's transform, then spawns both planes as children. After that,
 * Update eases this object after the player every frame while swaying the planes. Firing and Dead
 * act on both planes' bulletLaunch alike, and code touching the planes assumes LoadWingPlane has
 * already run.
 */
using DG.Tweening;
using PathologicalGames;
using System.Collections.Generic;
using UnityEngine;

public class PetController : MonoBehaviour
{
    [HideInInspector]
    public List<BaseBulletLaunch> bulletLaunchList;

    public static PetController Instance;
    public WingPlane leftWingPlane;
    public WingPlane rightWingPlane;

    private SpawnPool playerPool;
    private Transform player;
    private bool isDead = false;

    private Vector3 playerTempPostion;
    private Vector3 playerMovingDistance;
    private float wingPlanePlayerDistance;
    private float wingPlaneMovingDistance;
    private Vector3 enterPos = new Vector3(0, -10f, 0);
    private Vector3 endPos = new Vector3(0, -4.5f, 0);
    private float smooth = 5f;

    /// <summary>
    /// Only the first call has effect; the death effect plays where the pet was, then it jumps to
    /// enterPos.
    /// </summary>
    public void Dead()
    {
        if (isDead)
        {
            return;
        }
        isDead = true;
        leftWingPlane.bulletLaunch.StopLaunch();
        leftWingPlane.bulletLaunch.RecycleAllBullet(false);
        rightWingPlane.bulletLaunch.StopLaunch();
        rightWingPlane.bulletLaunch.RecycleAllBullet(false);
        SceneParticleController.Instance.PlayParticle("FX_siwang02", transform.position, null, 0f);
        transform.position = enterPos;
    }

    private void OnDisable()
    {

    }

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        playerPool = PoolManager.Pools["Player"];
        player = PlayerController.Instance.gameObject.transform;
        LoadWingPlane();
    }

    void Update()
    {
        WingPlaneMoving();
    }

    public void Init()
    {
    }

    public void StartLaunch()
    {
        leftWingPlane.StartLaunch();
        rightWingPlane.StartLaunch();
    }

    public void StopLaunch()
    {
        leftWingPlane.bulletLaunch.StopLaunch();
        leftWingPlane.bulletLaunch.RecycleAllBullet(false);
        rightWingPlane.bulletLaunch.StopLaunch();
        rightWingPlane.bulletLaunch.RecycleAllBullet(false);
    }
    public void EnterAnim()
    {
        transform.DOLocalMove(endPos, 1f).SetEase(Ease.OutBack);
    }

    /// <summary>
    /// Both planes come from the same prefab for the selected pet and differ only in a mirrored
    /// 1.1-unit x offset; WingPlaneMoving rewrites these local positions every frame.
    /// </summary>
    public void LoadWingPlane() {
        int petID = SingletonBase<PlayerData>.Instance.GetSelectedPet();
        string name = WingPlaneData.Instance.GetPrefableName(petID);
        Transform pet1 = playerPool.Spawn(name);
        pet1.parent = transform;
        pet1.transform.localPosition = new Vector3(-1.1f, -0.7f, 0f);
        pet1.transform.localEulerAngles = new Vector3(-30f, 0f, 0f);
        leftWingPlane = pet1.gameObject.GetComponent<WingPlane>();
        leftWingPlane.Init(petID);

        Transform pet2= playerPool.Spawn(name);
        pet2.parent = transform;
        pet2.transform.localPosition = new Vector3(1.1f, -0.7f, 0f);
        pet2.transform.localEulerAngles = new Vector3(-30f, 0f, 0f);
        rightWingPlane = pet2.gameObject.GetComponent<WingPlane>();
        rightWingPlane.Init(petID);
    }

    public void WingPlaneMoving()
    {
        playerMovingDistance = player.transform.position - playerTempPostion;

        // A faster player lowers the follow rate: a 0.5-unit jump gives 7 - 3 = 4, standing still
        // gives 7, and jumps over about 1.17 units go negative, which Lerp clamps to no movement
        // that frame.
        smooth = 7f - Vector3.Distance(player.transform.position, playerTempPostion) * 6f;

        this.transform.position = Vector3.Lerp(this.transform.position, player.transform.position, Time.deltaTime * smooth);
        playerTempPostion = player.transform.position;

        // The offset swings between -0.125 and 0.125 once per second: at Time.time 0.3,
        // PingPong(0.15, 0.25) is 0.15, so the offset is 0.025 and the left plane sits at x
        // -1.075.
        wingPlaneMovingDistance = Mathf.PingPong(Time.time / 2f, 0.25f) - 0.125f;
        leftWingPlane.transform.localPosition = new Vector3(wingPlaneMovingDistance - 1.1f, -0.7f, 0f);
        rightWingPlane.transform.localPosition = new Vector3(wingPlaneMovingDistance + 1.1f, -0.7f, 0f);
    }
}
