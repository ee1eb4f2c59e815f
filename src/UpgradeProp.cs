/*
 * Scene prop that runs the base pickup handling, then calls
 * PlayerController.Instance.UpgradeState.
 */
using UnityEngine;

public class UpgradeProp : BaseSceneProp
{
    public override void Init()
    {
        base.Init();
    }

    public override void GetItem()
    {
        base.GetItem();
        PlayerController.Instance.UpgradeState();
    }
}
