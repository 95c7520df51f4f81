/*
 * Gets trigger-enter events from Unity physics for the object it is attached to.
 */
using UnityEngine;

public class Wall : MonoBehaviour {

    void OnTriggerEnter(Collider c)
    {
    }
}
