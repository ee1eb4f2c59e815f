using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

public class MechaAnimatorManager : MonoBehaviour
{
    private Animator mechaAnim;

    private AnimatorStateInfo animState;

    public int curMotion;

    /// <summary>
    /// Caches the Animator on this object and hands itself to its callbacks. Init must run before
    /// anything reads mechaAnim.
    /// </summary>
    public void Init()
    {
        mechaAnim = GetComponent<Animator>();
        foreach (MechaAnimStateCallBack callBack in mechaAnim.GetBehaviours<MechaAnimStateCallBack>())
        {
            callBack.animControllor = this;
        }
    }

    public void Fly()
    {

    }

    public void MotionEnterHandler(int shortNameHash)
    {
        curMotion = shortNameHash;
    }

    public void MotionExitHandler(int shortNameHash)
    {
        if (curMotion == shortNameHash)
            curMotion = 0;
    }
}
