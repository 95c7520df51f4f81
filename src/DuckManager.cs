/*
 * Keeps one DuckContainer per duck kind and sends each spawn request to the matching container. It
 * also gives each kind a random speed and a fixed score. Containers exist only after
 * CreateDuckContainer has run. Before that, GetDuckContainer logs a warning and returns null, so
 * CreateDuckContainer must run before MakeDuck.
 */
using UnityEngine;
using System.Collections.Generic;

public class DuckManager {
    private Dictionary<DuckDefine, DuckContainer> _dicDuckContainer = new Dictionary<DuckDefine, DuckContainer>();

    public DuckManager()
    {
    }

    public void onInit()
    {
    }
    public void onStartGame()
    {
    }

    public void MakeDuck(DuckDefine duckDefine)
    {
        DuckContainer duckContainer = GetDuckContainer(duckDefine);
        duckContainer.MakeDuck();
    }

    public void CreateDuckContainer()
    {
        // Creates containers for every kind from NORMAL up to DUCK_MAX_NUM.
        for (int idx = (int)DuckDefine.NORMAL; idx < (int)DuckDefine.DUCK_MAX_NUM; ++idx)
        {
            DuckDefine duckDefine = (DuckDefine)idx;
            // Kinds that already have a container are skipped, so calling this again creates no
            // duplicates. Each new container spawns its own object in the scene.
            if (!_dicDuckContainer.ContainsKey(duckDefine))
            {
                DuckContainer duckContainer = new DuckContainer(duckDefine);
                _dicDuckContainer[duckDefine] = duckContainer;
            }
        }
    }

    public DuckContainer GetDuckContainer(DuckDefine duckDefine)
    {
        if (!_dicDuckContainer.ContainsKey(duckDefine))
        {
            Debug.LogWarning("GetDuckContainer " + duckDefine + " error.");
            // Callers get null for an unknown kind and have to handle it themselves.
            return null;
        }

        return _dicDuckContainer[duckDefine];
    }

    public static int GetDuckSpeed(DuckDefine duckDefine)
    {
        // Kinds other than NORMAL and GIFT keep speed 0.
        int speed = 0;
        if (duckDefine == DuckDefine.NORMAL)
        {
            // Unity's integer Random.Range leaves out the upper bound, so the speed runs from LOW
            // up to HIGH minus one.
            speed = Random.Range(Controller.DUCK_SPEED_NORMAL_LOW, Controller.DUCK_SPEED_NORMAL_HIGH);
        }
        else if (duckDefine == DuckDefine.GIFT)
        {
            speed = Random.Range(Controller.DUCK_SPEED_GIFT_LOW, Controller.DUCK_SPEED_GIFT_HIGH);
        }

        return speed;
    }
    public static int GetDuckScore(DuckDefine duckDefine)
    {
        // Kinds other than NORMAL and GIFT score 0.
        int score = 0;
        if(duckDefine == DuckDefine.NORMAL)
        {
            score = Controller.DUCK_SCORE_NORMAL;
        }
        else if(duckDefine == DuckDefine.GIFT)
        {
            score = Controller.DUCK_SCORE_GIFT;
        }

        return score;
    }


    public void HideAll()
    {
        DuckContainer duckContainer;
        // Hides ducks in every container; containers themselves stay active.
        foreach(KeyValuePair<DuckDefine, DuckContainer> pair in _dicDuckContainer)
        {
            duckContainer = pair.Value;
            duckContainer.HideAllDuck();
        }
    }
}
