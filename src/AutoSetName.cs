/*
 * Renames the object after its sprite on the first update, even in edit mode, then removes itself.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AutoSetName : MonoBehaviour
{
    SpriteRenderer spriteRenderer;

    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.name = spriteRenderer.sprite.name;
        // Removing the component immediately means the rename runs only once.
        DestroyImmediate(this);
    }
}
