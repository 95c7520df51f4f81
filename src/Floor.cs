/*
 * Gets trigger-enter events and compares the entering object's name to the name Unity gives an
 * instantiated Bullet prefab.
 */
using UnityEngine;


public class Floor : MonoBehaviour {
	
	void OnTriggerEnter (Collider c) {
        if( c.gameObject.name == "Bullet(Clone)" )
        {
        }
    }
	
}
