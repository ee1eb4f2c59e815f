using System.Collections;
using UnityEngine;

public class BaseEnemy : BaseItem
{
    public int id;
    public string dropProp;
    public Transform parentAnchor;//the pooled root
    public AnimatorManager animManager;
    public bool hasPlayStayAnimate;
    public bool isAttackEnterView;
    public BaseBulletLaunch bulletLaunch;
    public float launchDelay;

    public override void Init()
    {
        animManager = GetComponentInChildren<AnimatorManager>();
        if (animManager != null)
            animManager.Init();
        SetValue();
        if (isAttackEnterView)
            StartCoroutine(StartLaunch());
        PlayStay();
    }

    // A pooled enemy starts afresh: no stay animation yet and no drop until the wave gives one.
    public virtual void SetValue()
    {
        hasPlayStayAnimate = false;
        dropProp = "";
    }

    public virtual void PlayStay()
    {
        hasPlayStayAnimate = true;
        if (animManager != null)
            animManager.EnterToIdle();
    }

    public IEnumerator StartLaunch()
    {
        yield return new WaitForSeconds(launchDelay);
        if (bulletLaunch != null)
            bulletLaunch.StartLaunch();
    }

    public virtual void PlayAttackAnimate(int animateId)
    {
    }

    public void Dead()
    {
        if (bulletLaunch != null)
            bulletLaunch.StopLaunch();
        if (!string.IsNullOrEmpty(dropProp))
            BaseSceneProp.Create(dropProp, transform.position);
        CreateEnemyManager.Instance.RecycleEnemy(this);
    }
}
