using UnityEngine;

public class PlayerBulletPositionInfo
{
    public Vector3 pos;
}
