using System.Collections;
using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// Sets sorting order from world height so that lower objects draw in front.
/// </summary>
public class AutoSetSpriteOrder : MonoBehaviour
{
    //cache
    SortingGroup sortingGroup; // by default this a child of its own above all characters sprite renderers
    SpriteRenderer spriteRenderer; // if its not using a parent sorting group then there should be a sprite renderer on the object ot set its order 

    [SerializeField] private bool isStatic; //this is for intialzing things like trees and static objects once then stoping updating


    /* Rendering Order Based On Distance */
    private int layerSortingSensivity = 35;


    /*Custom Layering Order*/
    [Space]
    [Header("Layering Offset")]

    [SerializeField] private bool hasOffset;


    [Tooltip("The Object that is moving")]
    [SerializeField] private Transform parentTransform;

    [Tooltip("PosOffset gameObject , this should't be child of any other childs in parent ! only child of Parent")]
    [SerializeField] private Transform offsetTransfrom;


    private Vector2 rootPos;
    private Vector2 offsetPos;
    private void Awake()
    {
        // A SortingGroup takes priority; otherwise a SpriteRenderer on this object or a child is
        // used.
        TryGetComponent(out sortingGroup);
        TryGetComponent(out spriteRenderer);
        if (spriteRenderer == null && sortingGroup == null)
        {
            spriteRenderer = GetComponentInChildren<SpriteRenderer>();
        }

        if (hasOffset && offsetTransfrom == null)
        {
            Debug.LogError("offsetTransfrom Not Found! Please ,Make A child Game Object and set its offset pos , then add CustomOffsetOrder Script To it");
        }
    }

    private void OnEnable()
    {
        if (isStatic)
        {
            // Static objects set their order once 0.2 s after enable, giving time for positioning
            // after a pool spawn.
            StartCoroutine(nameof(SetOrderWithDelay));
        }
    }

    private void Update()
    {
        if (isStatic)
        {
            return;
        }

        SetOrder();
    }

    /*Dynamic order Function*/
    void SetOrder()
    {
        if (hasOffset)
        {
            rootPos = parentTransform.position;

            // Sorts by the offset point in world space, e.g. a character's feet, instead of the
            // pivot.
            offsetPos = parentTransform.TransformPoint(offsetTransfrom.localPosition);

            if (sortingGroup)
            {
                // Negated and scaled by 35: y 1.0 gives order -35 and y -2 gives 70; the int cast
                // truncates toward zero.
                sortingGroup.sortingOrder = (int)(offsetPos.y * layerSortingSensivity * -1);
            }
            else
            {
                spriteRenderer.sortingOrder = (int)(offsetPos.y * layerSortingSensivity * -1);

                // Reached only after sortingOrder is already set, so a null renderer throws on the
                // line above first.
                if (spriteRenderer == null)
                {
                    Debug.LogWarning("There is no sprite renderer and no sorting group");
                }
            }
            return;
        }

        if (sortingGroup)
        {
            sortingGroup.sortingOrder = (int)(transform.position.y * layerSortingSensivity * -1);
        }
        else
        {
            spriteRenderer.sortingOrder = (int)(transform.position.y * layerSortingSensivity * -1);

            if (spriteRenderer == null)
            {
                Debug.LogWarning("There is no sprite renderer and no sorting group");
            }
        }
    }

    private IEnumerator SetOrderWithDelay()
    {
        yield return new WaitForSeconds(0.2f);
        SetOrder();
    }
}
