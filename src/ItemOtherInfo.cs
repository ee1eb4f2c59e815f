using UnityEngine;

public class ItemOtherInfo : SingletonBase<ItemOtherInfo>
{
    public void SetOtherInfoOfTrans(Transform trans, string otherInfo)
    {
        if (string.IsNullOrEmpty(otherInfo))
            return;
        trans.GetComponentInChildren<BaseEnemy>().id = int.Parse(otherInfo);
    }
}
