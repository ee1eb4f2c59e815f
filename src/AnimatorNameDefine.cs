/*
 * Precomputes Animator state name hashes once, so callers can compare them with AnimatorStateInfo
 * short name hashes or pass them to Animator calls without hashing strings again.
 */
using UnityEngine;

public class AnimatorNameDefine
{
    public static readonly int RunState = Animator.StringToHash("Run");
    public static readonly int Attack1State = Animator.StringToHash("Attack1");
    public static readonly int Attack2State = Animator.StringToHash("Attack2");
    public static readonly int Attack3State = Animator.StringToHash("Attack3");

    public static readonly int SpeedUpBackState = Animator.StringToHash("jiasuback");
    public static readonly int ChuChangState = Animator.StringToHash("chuchang");
}
