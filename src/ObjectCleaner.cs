using UnityEngine;

/// <summary>
/// Destroys the object once no camera renders it anymore.
/// </summary>
public class ObjectCleaner : MonoBehaviour {

    private GameObject _unit;

    void OnBecameInvisible()
    {
        _unit = this.gameObject;
        Destroy(_unit);
    }
}
