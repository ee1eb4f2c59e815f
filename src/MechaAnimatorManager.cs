using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

public class MechaAnimatorManager : MonoBehaviour
{
    private Animator mechaAnim;

    private AnimatorStateInfo animState;

    /// <summary>
    /// Caches the Animator on this object. Init must run before anything reads mechaAnim.
    /// </summary>
    public void Init()
    {
        mechaAnim = GetComponent<Animator>();
    }

    public void Fly()
    {

    }

    public void MotionEnterHandler(int shortNameHash)
    {
    }

    public void MotionExitHandler(int shortNameHash)
    {
    }
}
