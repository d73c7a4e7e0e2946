/*
 * Asset pairing an item type with the sprite and info text for its button.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ItemButtonData", menuName = "ItemButtonData")]
public class ItemsButtonData : ScriptableObject
{
    public ItemType ItemType;
    public Sprite Image;
    public string info;
}
