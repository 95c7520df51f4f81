/*
 * Drives one duck through a cycle of walking, being hit, falling and hiding. StartWalk places the
 * duck near its parent with a random heading and a speed from DuckManager, and makes it hittable.
 * A trigger from an object named "Bullet(Clone)" calls HitDuck, which scores once, plays the
 * effect and sound, and starts FallDown; FallDown's coroutine hides the duck 1.5 seconds later.
 * Touching a wall or outliving the lifetime hides it at once. Hide and Show only toggle the
 * GameObject, so calling StartWalk again reuses the same instance.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 鸭子动态控制，包括行走，被击中，俯冲下落这几个状态
/// </summary>
public class Duck : MonoBehaviour
{
    /// <summary>
    /// 自己的鸭子类型定义
    /// </summary>
    private DuckDefine _duckDefine;


    /// <summary>
    /// 鸭子存在的当前时间计时
    /// </summary>
    float _lifeTime = 0;

    /// <summary>
    /// 鸭子存在的总时间，在这个时间之后强制隐藏
    /// </summary>
    private float _allLifeTime = Controller.DUCK_LIFE_SEC;

    /// <summary>
    /// 鸭子是否能被击中
    /// </summary>
    private bool _canHit;

    /// <summary>
    /// Both are cached in Awake, from this object's Animator and from the particle system on the
    /// child named F0309; StartWalk, FallDown, HitDuck and Hide rely on them.
    /// </summary>
    private Animator _anim;

    private ParticleSystem _ps;

    /// <summary>
    /// 鸭子动态控制
    /// </summary>
    void Awake()
    {
        //叶子的粒子特效
        GameObject goParticle = transform.FindChild("F0309").gameObject;
        _ps = goParticle.GetComponent<ParticleSystem>();

        _anim = GetComponent<Animator>();
        _anim.ResetTrigger("Dead");
        _anim.Play("Move");
    }

    /// <summary>
    /// 鸭子动态控制
    /// </summary>
    void Update()
    {
        // Counts only while the duck is active; reaching the lifetime hides the duck even
        // mid-fall, before coDie does.
        _lifeTime += Time.deltaTime;
        if (_lifeTime >= _allLifeTime)
        {
            Hide();
        }
    }

    //碰撞控制
    void OnTriggerEnter(Collider coll)
    {
        if ("Bullet(Clone)" == coll.gameObject.name)
        {
            HitDuck();
        }

        if (IsWall(coll.gameObject.name))
        {
            Hide();
        }      
    }

    /// <summary>
    /// 设置鸭子类型
    /// </summary>
    public void SetDuckDefine(DuckDefine duckDefine)
    {
        _duckDefine = duckDefine;
    }

    /// <summary>
    /// 鸭子俯冲下落
    /// </summary>
    private void FallDown()
    {
        _anim.SetTrigger("Dead");

        Rigidbody rigiBody = GetComponent<Rigidbody>();
        if (rigiBody != null)
        {
            rigiBody.velocity = Vector3.zero;
        }
        StartCoroutine(coDie());    
    }

    public void StartWalk()
    {
        // Uses the parent's local position, keeping y and offsetting x and z by up to 0.4 each;
        // for a parent at (2, 0, 3), the duck lands within x 1.6 to 2.4 and z 2.6 to 3.4.
        transform.localPosition = GetPosition();
        Show();
        // Re-arms hitting and the timeout for a reused duck, and ends a death timer still running
        // from its last hit.
        _canHit = true;
        _lifeTime = 0;
        StopAllCoroutines();
        _anim.ResetTrigger("Dead");
        _anim.Play("Move");
        float fSpeed = GetSpeed();
        transform.rotation = GetRotation();
        Rigidbody rigiBody = GetComponent<Rigidbody>();
        if (rigiBody != null)
        {   
            rigiBody.velocity = transform.forward * fSpeed;
        }
    }

    private IEnumerator coDie()
    {
        yield return new WaitForSeconds(1.5f);
        Hide();   
    }

    /// <summary>
    /// 鸭子隐藏
    /// </summary>
    public void Hide()
    {
        _canHit = false;
        _ps.Stop();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 鸭子显示
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
    }

    private Vector3 GetPosition()
    {
        float ox = Random.Range(-0.4f, 0.4f);
        float oz = Random.Range(-0.4f, 0.4f);
        Transform parentTrans = transform.parent;
        return new Vector3(parentTrans.localPosition.x + ox, parentTrans.localPosition.y, parentTrans.localPosition.z + oz);     
    }

    /// <summary>
    /// 鸭子速度
    /// </summary>
    private float GetSpeed()
    {
        return DuckManager.GetDuckSpeed(_duckDefine);
    }

    /// <summary>
    /// 朝向
    /// </summary>
    private Quaternion GetRotation()
    {
        // Integer Random.Range excludes 32, so the heading is one of 32 yaw steps of 11.25
        // degrees, from 0 to 348.75; a step of 32 would give 360, which repeats 0.
        int randI = Random.Range(0, 32);
        Quaternion rotation = Quaternion.Euler(0f, randI * 11.25f, 0f);
        return rotation;
    }

    /// <summary>
    /// 击中鸭子以后表现
    /// </summary>
    private void HitDuck()
    {
        //太快了打不着的也不要算成功
        if (!_canHit)
        {
            return;
        }

        FallDown();
        _ps.Play();
        
        HKGameEngine.AudioMgr.PlayEffect(MusicEffect.HIT);
        int score = DuckManager.GetDuckScore(_duckDefine);
        HKGameEngine.GameCtrl.AddScore(score);

        // Clearing the flag here means a second bullet that arrives during the fall adds no score.
        _canHit = false;
    }

    private bool IsWall(string name)
    {
        if (name == "Wall_1")
        {
            return true;
        }
        if (name == "Wall_2")
        {
            return true;
        }
        if (name == "Wall_3")
        {
            return true;
        }
        if (name == "Wall_4")
        {
            return true;
        }
        return false;
    }
}
