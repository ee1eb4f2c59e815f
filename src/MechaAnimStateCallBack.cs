/*
 * Forwards animator state enter and exit, keyed by short name hash, to MechaAnimatorManager, whose
 * Init assigns itself to every such behaviour on its Animator; before that, events are dropped.
 */
using UnityEngine;

public class MechaAnimStateCallBack : StateMachineBehaviour
{
    [HideInInspector]
    public MechaAnimatorManager animControllor;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (animControllor != null)
        {
            animControllor.MotionEnterHandler(stateInfo.shortNameHash);
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (animControllor != null)
        {
            animControllor.MotionExitHandler(stateInfo.shortNameHash);
        }
    }
}
