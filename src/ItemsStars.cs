/*
 * Asset holding six sprites, level1 through level6, one for each level.
 */
using UnityEngine;

[CreateAssetMenu(fileName ="Stars",menuName ="LevelStars")]
public class ItemsStars : ScriptableObject
{
    public Sprite level1;
    public Sprite level2;
    public Sprite level3;
    public Sprite level4;
    public Sprite level5;
    public Sprite level6;
}
