/*
 * Holds the ducks of one kind in a ring of Controller.DUCK_MAX_NUM slots under a container object
 * of its own. The constructor spawns that container as a child of the game controller's image
 * target. MakeDuck starts the duck in the current slot walking, creating it on first use, then
 * moves to the next slot and wraps to zero. Once every slot is filled, the oldest duck is sent
 * walking again. HideAllDuck hides every duck created so far.
 */
using UnityEngine;
using System.Collections.Generic;

public class DuckContainer {

    private Dictionary<int, GameObject> _dicDucks = new Dictionary<int, GameObject>();
    /// <summary>
    /// Created in the constructor, so CreateDuck can place ducks under it from the first MakeDuck
    /// onward.
    /// </summary>
    private GameObject  _goDuckContainer;
    private DuckDefine  _duckDefine = DuckDefine.NORMAL;
    private int         _all = Controller.DUCK_MAX_NUM;
    private int         _cur = 0;

    public DuckContainer(DuckDefine duckDefine)
    {
        _duckDefine = duckDefine;
        CreateDuckContainerPrefab();
    }

    public void SetContainer()
    {
    }
    public void MakeDuck()
    {
        if (!_dicDucks.ContainsKey(_cur))
        {
            CreateDuck();
        }

        GameObject goDuck = _dicDucks[_cur];
        Duck duck = goDuck.GetComponent<Duck>();
        duck.StartWalk();

        ++_cur;
        // For example, with _all at N, the duck in slot N-1 wraps _cur back to 0, and the next
        // call reuses the first duck.
        if(_cur >= _all)
            _cur = 0;
    }
    private void CreateDuck()
    {
        float size = Controller.DUCK_SIZE;
        Object prefabDuck = HKGameEngine.GameCtrl.ResPrefab.GetDuckPrefab(_duckDefine);
        GameObject goDuck = Object.Instantiate(prefabDuck, _goDuckContainer.transform.position, _goDuckContainer.transform.rotation) as GameObject;
        goDuck.transform.parent = _goDuckContainer.transform;
        // Set after parenting, so the scale is relative to the container.
        goDuck.transform.localScale = new Vector3(size, size, size);

        Duck duck = goDuck.GetComponent<Duck>();
        duck.SetDuckDefine(_duckDefine);

        // Stored under the slot index that MakeDuck reads right after this call returns.
        _dicDucks[_cur] = goDuck;
    }
    private void CreateDuckContainerPrefab()
    {
        Object prefabDuckContainer = HKGameEngine.GameCtrl.ResPrefab.GetDuckContainerPrefab();
        GameObject goImageTarget = HKGameEngine.GameCtrl.ImageTarget;

        _goDuckContainer = Object.Instantiate(prefabDuckContainer, goImageTarget.transform.position, goImageTarget.transform.rotation) as GameObject;
        _goDuckContainer.transform.parent = goImageTarget.transform;
        // Local scale is reset to 1 after parenting, so the container keeps its prefab size under
        // the image target.
        _goDuckContainer.transform.localScale = new Vector3(1, 1, 1);
    }

    public void HideAllDuck()
    {
        GameObject goDuck;
        Duck duck;
        // Covers only ducks already created; empty slots are skipped.
        foreach ( KeyValuePair<int, GameObject> pair in _dicDucks)
        {
            goDuck = pair.Value;
            duck = goDuck.GetComponent<Duck>();
            duck.Hide();
        }
    }
}
