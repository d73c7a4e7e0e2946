using UnityEngine;

/// <summary>
/// Fires a pooled missile from this position every second, starting after one second.
/// </summary>
public class ObjectWanter : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("SpawnZombie", 1, 1);
    }

    private void SpawnZombie()
    {
        UniversalPool.current.GiveMeObject(PooledObject.Missile).transform.position = transform.position;
    }
}
