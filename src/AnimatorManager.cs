using UnityEngine;

public class AnimatorManager : MonoBehaviour
{
    private Animator anim;
    public int curMotion;

    public void Init()
    {
        anim = GetComponent<Animator>();
        foreach (AnimatorStateCallBack callBack in anim.GetBehaviours<AnimatorStateCallBack>())
        {
            callBack.animatorController = this;
        }
    }

    public void EnterToIdle()
    {
        anim.Play(AnimatorNameDefine.RunState);
    }

    public void Attack1()
    {
        anim.Play(AnimatorNameDefine.Attack1State);
    }

    public void Attack2()
    {
        anim.Play(AnimatorNameDefine.Attack2State);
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
