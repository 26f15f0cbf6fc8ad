/*
 * Drives the player ship's visuals by playing named Animator states on the ship, its character,
 * bucket and rod lines. It also restarts a scale tween and a level-up sprite, and spawns a
 * level-up effect through PoolManager. Assigning ShipData sends the ship's CameraDistance to
 * CameraShake as the new zoom target, and the trailing effect hides itself after four seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameShip : MonoBehaviour
{
    public Transform bucketPoint;
    public List<Transform> listRod = new List<Transform>();
    public List<Animator> lineAni = new List<Animator>();
    private ShipDataItem shipData;

    public Animator shipAni;
    public Animator chAni;
    public Animator bucketAni;

    public GameObject trailingEffect;

    public SpriteRenderer levelUp;
    public TweenScale twnScale;

    public ShipDataItem ShipData
    {
        get { return shipData; }
        set
        {
            shipData = value;
            // This needs CameraShake.instance to be set, which happens in that component's Awake.
            CameraShake.instance.SetSize(shipData.Data.CameraDistance);
            chAni.Play("Chara_02");
        }
    }

    public void PlayCHAnimation()
    {
        chAni.Play("Chara_01");
    }

    public void PlayBucketAni()
    {

        bucketAni.Play("Ferry_Box_An02");
        bucketAni.Play("Ferry_Box_An03");
    }

    public void PlayShipBossAni()
    {
        shipAni.Play("Ship_Get_BossFish");
       
    }

    public void PlayCHLeftAni()
    {
        chAni.Play("Chara_03");
    }

    public void PlayCHRightAni()
    {
        chAni.Play("Chara_06");
    }

    public void PlayLevelUpEffect()
    {
        PlayTwnScale();
        PoolManager.instance.poolPrefab.DoSpawnEffect("EF_Ship_UP01", transform, transform.localPosition, 1);
    }

    public void PlayLevelUpSpriteTwn()
    {
        // Turning the object off and back on re-enables it even when it was already showing, so it
        // starts over.
        levelUp.gameObject.SetActive(false);
        levelUp.gameObject.SetActive(true);
    }

    public void PlayTwnScale()
    {
        // Resetting first makes each call replay the tween from its start instead of continuing.
        twnScale.ResetToBeginning(false);
        twnScale.PlayForward();
    }

    public void PlayRodLineAni(int index)
    {
        if (index >= lineAni.Count)
        {
            return;
        }
        lineAni[index].Play("EF_SZ_01");
    }

    public void ShowTrailingEffect(bool isShow)
    {
        trailingEffect.SetActive(isShow);
        // Only a show starts the coroutine that hides the effect after 4 seconds.
        if (isShow)
        {
            StartCoroutine(YieldCloseTrailingEffect());
        }
    }

    IEnumerator YieldCloseTrailingEffect()
    {
        yield return new WaitForSeconds(4);
        // Every show starts its own timer and none is stopped, so the earliest pending timer hides
        // the effect.
        ShowTrailingEffect(false);
    }
}
