/*
 * Scene prop that, after the base pickup handling, starts the player's shield through
 * PlayerController.Instance.
 */
using UnityEngine;

public class ShieldProp : BaseSceneProp
{
    public override void Init()
    {
        base.Init();
    }

    public override void GetItem()
    {
        base.GetItem();
        PlayerController.Instance.StartProtectSheild();
    }
}
