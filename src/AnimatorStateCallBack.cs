/*
 * Forwards each animator state's enter and exit, keyed by its short name hash, to an
 * AnimatorManager assigned at runtime and hidden from the Inspector; until one is assigned, the
 * events are dropped.
 */
using UnityEngine;

public class AnimatorStateCallBack : StateMachineBehaviour
{
    [HideInInspector]
    public AnimatorManager animatorController;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (animatorController != null)
        {
            animatorController.MotionEnterHandler(stateInfo.shortNameHash);
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (animatorController != null)
        {
            animatorController.MotionExitHandler(stateInfo.shortNameHash);
        }
    }
}
