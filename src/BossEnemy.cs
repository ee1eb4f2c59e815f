/*
 * Drives a boss through a repeating sequence of attack animations loaded for its enemy id.
 * SetValue loads the animation list and the bullet delay for each step, then rewinds to the first
 * step. PlayStay then starts IELoopAnimition once, and that coroutine cycles through the list
 * forever. Halfway through each animation the loop moves to the next step and publishes that
 * step's bullet start point and delay. So curBulletStartPos and curBulletDalayTime already
 * describe the next step while the current animation is still playing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BossEnemy : BaseEnemy
{
    protected List<EnemyValueData.AnimateStrut> animateList;
    List<float> delayTimeList;
    public Transform[] bulletStartPos;

    int actionIndex = 0;//动作组索引
    public Transform curBulletStartPos;//当前子弹发射点
    public float curBulletDalayTime;//当前子弹延迟发射

    public override void SetValue()
    {
        base.SetValue();
        // Both lists are indexed by step. animateList must hold at least one entry, because the
        // loop reads index 0 unconditionally and wraps with a modulo by its count.
        animateList = EnemyValueData.Instance.GetAnimateList(id);
        delayTimeList = EnemyValueData.Instance.GetBulletDelay(id);
        actionIndex = 0;
    }


    #region rewite


    public override void PlayStay()
    {
        if (hasPlayStayAnimate)
            return;
        base.PlayStay();
        StartCoroutine("IELoopAnimition");
    }


    #endregion

    IEnumerator IELoopAnimition()
    {
        var anim = animateList[actionIndex];
        // If the anim id has no matching firing point, or the step is beyond the delay list, the
        // previous value stays in place.
        if (bulletStartPos.Length > anim.id)
        {
            curBulletStartPos = bulletStartPos[anim.id];
        }
        if (delayTimeList.Count > actionIndex)
        {
            curBulletDalayTime = delayTimeList[actionIndex];
        }
        if (!isAttackEnterView)
        {
            StartCoroutine(StartLaunch());//延时第一次发射
        }
        while (true)//循环播放攻击动画，裁剪动画
        {
            PlayAttackAnimate(anim.id);
            float waitTime = anim.lastTime;
            float cal = 0f;
            bool isCheck = false;//用于检测当前是否可以切换发射点和下一个动画
            while (cal < waitTime)
            {
                while (GameData.Instance.IsPause)
                {
                    yield return null;
                }
                // The switch happens once per animation, on the first frame past half of lastTime.
                // With a lastTime of 2, the next step is chosen after about 1 second, and the next
                // animation starts once the full 2 seconds have passed.
                if (cal > waitTime / 2 && !isCheck)
                {
                    isCheck = true;
                    actionIndex++;
                    actionIndex = actionIndex % animateList.Count;
                    anim = animateList[actionIndex];
                    if (bulletStartPos.Length > anim.id)
                    {
                        curBulletStartPos = bulletStartPos[anim.id];
                    }
                    if (delayTimeList.Count > actionIndex)
                    {
                        curBulletDalayTime = delayTimeList[actionIndex];
                    }
                }
                cal += Time.deltaTime;
                yield return null;
            }
        }
    }

    public override void PlayAttackAnimate(int animateId)
    {
        if (animManager == null)
        {
            return;
        }
        // Only 1 and 2 are attacks; any other id plays idle.
        switch (animateId)
        {
            case 0:
                animManager.EnterToIdle();
                break;
            case 1:
                animManager.Attack1();
                break;
            case 2:
                animManager.Attack2();
                break;
            default:
                animManager.EnterToIdle();
                break;
        }
    }

}
