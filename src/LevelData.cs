/*
 * Asset listing the decorative objects a level spawns, each with its delay settings, plus the
 * level background. Whenever the asset is enabled it sets every entry's firstInstantiate flag back
 * to true, so a flag left false from the last run doesn't carry over.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "LevelData", menuName = "LevelData")]
public class LevelData : ScriptableObject
{
    public GraphicalObjectAndSpawnDelay[] graphicalObjectAndSpawnDelay;

    public Sprite BKG;

    /// <summary>
    /// OnEnable runs when the asset is loaded, which is why the reset lives here rather than being
    /// called from outside.
    /// </summary>
    private void OnEnable()
    {
        ResetFirstInstantiateBool();
    }

    public void ResetFirstInstantiateBool()
    {
        // An empty array simply leaves nothing to reset.
        foreach (GraphicalObjectAndSpawnDelay g in graphicalObjectAndSpawnDelay)
        {
            g.firstInstantiate = true;
        }
    }
}

/// <summary>
/// Serializable so the entries are edited inline in the LevelData inspector.
/// </summary>
[System.Serializable]
public class GraphicalObjectAndSpawnDelay
{
    public GraphicalObjectData graphicalObjectData;
    /// <summary>
    /// The random delay range defaults to 0.1 to 1; fixedDelay and fixedDelayValue offer a fixed
    /// alternative.
    /// </summary>
    public Vector2 delayMinMax = new Vector2(0.1f,1);
    [Header("Fixed Delay")]
    public bool fixedDelay;
    public float fixedDelayValue;
    public bool firstInstantiate = true;
    [Header("First Delay")]
    public float firstInstantiateDelay;
    [Header("Only One Time")]
    [Space]
    public bool onlyOnce;

}
