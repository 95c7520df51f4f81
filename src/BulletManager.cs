/*
 * Reuses a ring of at most ten bullet objects. Each FireBullet call fires the bullet in the
 * current slot, creating it on first use, then moves to the next slot. After the last slot it
 * wraps back to zero, so once all ten exist, firing calls Fire again on the oldest bullet.
 */
using UnityEngine;
using System.Collections.Generic;

public class BulletManager
{
    private Dictionary<int, GameObject> _dicBullets = new Dictionary<int, GameObject>();
    private Object _prefabBullet;
    private int _all = 10;
    private int _cur = 0;

    public BulletManager()
    {
        _prefabBullet = HKGameEngine.GameCtrl.ResPrefab.GetBulletPrefab();
    }

    public void onInit()
    {
    }
    public void onStartGame()
    {
    }

    public void FireBullet()
    {
        if (!_dicBullets.ContainsKey(_cur))
        {
            CreateBullet();
        }

        GameObject goBullet = _dicBullets[_cur];
        Bullet bullet = goBullet.GetComponent<Bullet>();
        bullet.Fire();

        // For example, with _all at 10, firing slot 9 sets _cur to 10, which wraps to 0.
        ++_cur;
        if (_cur >= _all)
            _cur = 0;
    }
    private void CreateBullet()
    {
        GameObject goBulletContainer = HKGameEngine.GameCtrl.BulletContainer;

        GameObject goBullet = Object.Instantiate(_prefabBullet, goBulletContainer.transform.position, goBulletContainer.transform.rotation) as GameObject;
        goBullet.transform.parent = goBulletContainer.transform;
        // Stored under the slot index that FireBullet reads right after this call returns.
        _dicBullets[_cur] = goBullet;
    }
}
