/*
 * Inspector-editable pairing of a sprite with a vertical offset.
 */
using UnityEngine;

[System.Serializable]
public class SpriteAndYOffset
{
    public Sprite sprite;
    public float yOffset;
}
