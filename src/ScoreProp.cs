/*
 * Scene prop whose pickup does nothing beyond BaseSceneProp's own Init and GetItem.
 */
using UnityEngine;

public class ScoreProp : BaseSceneProp
{
    public override void Init()
    {
        base.Init();
    }

    public override void GetItem()
    {
        base.GetItem();
    }
}
