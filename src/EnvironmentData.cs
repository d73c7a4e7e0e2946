/*
 * Asset grouping the prefabs and background sprite for one environment: obstacles, decoration sets
 * by frequency, ground and street patterns, a repeating pattern, border, dirt and transition
 * objects.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "EnvironmentData", menuName = "EnvironmentData")]
public class EnvironmentData : ScriptableObject
{
    public GameObject[] Obstacles;
    public GameObject[] GraphicalObjects;
    public GameObject[] DenseGraphicalObjects;
    public GameObject[] RareGraphicalObjects;
    public GameObject[] GroundPatterns;

    public GameObject[] StreetLines;

    public GameObject[] repetetivePattern;

    public GameObject DownBoarder;

    public GameObject GroundDirtyNess;

    public Sprite BackGround;

    public GameObject Transition;
}
