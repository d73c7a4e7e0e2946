/*
 * Asset describing how one decorative object is spawned and drawn: sprite choices with layer
 * offsets, optional fixed Y position and sort layer, a custom disable range, scale, opacity and
 * spawn bounds.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "GraphicalObject", menuName = "GraphicalObject")]
public class GraphicalObjectData : ScriptableObject
{
    [Header("Initial Data")]
    public SpriteAndYOffset[] spriteAndLayerYOffset;

    [Header("Static Position")]
    [Tooltip("If Enabled, AutoScaling will be Disable too")]
    public bool staticPos;
    public float staticYPos;

    [Header("Static Layering")]
    public bool staticLayerOrder;
    public int staticLayerNumber;

    [Header("Custom Disable Range")]
    public bool customDisableRange;
    public float customDisableRangeValue;

    public Vector3 GFXScale = new Vector3(1, 1, 1);

    [Header("Opacity")]
    public float opacity = 1;

    [Header("Position")]
    public float spawnYMaxboundry = 5;
    /// <summary>
    /// By default the spawn band runs from -5 to 5 in Y, with the spawn X at 15.
    /// </summary>
    public float spawnYMinboundry = -5;
    public float spawnXPos = 15;
}
