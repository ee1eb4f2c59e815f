using UnityEngine;

/// <summary>
/// One escort drone.
/// </summary>
public class WingPlane : MonoBehaviour
{
    public BaseBulletLaunch bulletLaunch;

    public void Init(int petID)
    {
        bulletLaunch = GetComponentInChildren<BaseBulletLaunch>();
        bulletLaunch.bulletId = WingPlaneData.Instance.GetBulletID(petID);
    }

    public void StartLaunch()
    {
        bulletLaunch.StartLaunch();
    }
}
