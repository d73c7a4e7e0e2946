/*
 * Scrolls an object left each frame at the shared UniversalSpeed, optionally scaled by
 * speedOffset. Once its x drops below the disable threshold, it deactivates itself or
 * customGameObjectToDisable. dontMove skips the movement and dontDestroy skips the disable check.
 */
using UnityEngine;

public class StaticObjectMovmentAndDisable : MonoBehaviour
{
    //cashe
    private UniversalSpeed universalSpeed;

    [SerializeField] private float speedOffset = -14;

    [Header("Speed")]
    [SerializeField] private bool hasSpeedOffset;

    [Header("disable")]
    private float disableRange = -20;
    public bool hasCustomDisableRange;
    public float customDisableRange;
    [Tooltip("if its not null,Automaticlly disable this, instead of main gameobject. ")]
    [SerializeField] private GameObject customGameObjectToDisable;

    [SerializeField] private bool dontDestroy;

    [SerializeField] private bool dontMove;

    private void Start()
    {
        universalSpeed = UniversalSpeed.current;
    }

    private void Update()
    {
        if (!dontMove)
        {
            // With hasSpeedOffset, the default factor of -14 reverses the direction. For example,
            // speed 2 moves the object 28 units per second to the right.
            transform.Translate(Vector2.left * universalSpeed.speed * (hasSpeedOffset ? speedOffset : 1) * Time.deltaTime);
        }

        if (dontDestroy) return;


        if (transform.position.x < (hasCustomDisableRange ? customDisableRange : disableRange))
        {
            if (customGameObjectToDisable != null)
            {
                customGameObjectToDisable.SetActive(false);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }
}
