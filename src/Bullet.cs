/*
 * Runs a reusable projectile. Fire reactivates it and places it at the AR camera object's local
 * position. It then sets the rigidbody velocity along the main camera's forward axis. The bullet
 * is deactivated when it touches one of three named objects or when its active time reaches the
 * configured lifetime.
 */
using UnityEngine;

/// <summary>
/// 子弹控制，包括发射，碰撞后隐藏，超时隐藏
/// </summary>
public class Bullet : MonoBehaviour {
    float _lifeTime = 0;
    private float _speed = Controller.BULLET_SPEED;

    /// <summary>
    /// 子弹存在的总时间，在这个时间之后强制隐藏
    /// </summary>
    private float _allLifeTime = Controller.BULLET_LIFE_SEC;

    /// <summary>
    /// 开始
    /// </summary>
	void Start ()
    {
        
	}
    /// <summary>
    /// 更新
    /// </summary>
	void Update ()
    {
        // Update runs only while the object is active, so this timer counts active time, and Fire
        // resets it for each shot.
        _lifeTime += Time.deltaTime;
        if (_lifeTime >= _allLifeTime)
        {
            Hide();
        }
	}
    //碰撞控制
    void OnTriggerEnter(Collider coll)
    {
        // Names are matched exactly, including the "(Clone)" suffix; the bullet ignores any other
        // collider and keeps flying.
        if ("be31_0051a(Clone)" == coll.gameObject.name)
        {
            Hide();
        }
        if ("be31_0053a(Clone)" == coll.gameObject.name)
        {
            Hide();
        }
        if ("Floor" == coll.gameObject.name)
        {
            Hide();
        }    
    }

    /// <summary>
    /// 发射子弹
    /// </summary>
    public void Fire()
    {
        Show();
        _lifeTime = 0;
        GameObject goARCamera2 = HKGameEngine.GameCtrl.ARCamera2;
        transform.localPosition = goARCamera2.transform.localPosition;
        Vector3 vDir = Camera.main.transform.forward;
        Rigidbody rigiBody = GetComponent<Rigidbody>();
        if (rigiBody != null)
        {   
            rigiBody.velocity = vDir * _speed;
        }
    }

    /// <summary>
    /// 子弹隐藏
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 子弹显示
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
    }
}
