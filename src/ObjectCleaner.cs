/*
 * Destroys its game object once no camera renders it any longer.
 */
using UnityEngine;

public class ObjectCleaner : MonoBehaviour {

    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
