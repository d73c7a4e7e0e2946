using UnityEngine;

/// <summary>
/// Currently adds no behaviour beyond its base class.
/// </summary>
public class KidBossDeath : BossOne
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
