using UnityEngine;

public class BaseItem : MonoBehaviour
{
    public bool isMoveWithWave = true;

    public virtual void Init()
    {
    }
}
