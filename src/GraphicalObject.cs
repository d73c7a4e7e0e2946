/*
 * Configures a background decoration from a GraphicalObjectData. OnEnable turns off the
 * auto-disable, sorting and scaling helpers. SetData stores the data and, one frame later, picks a
 * random sprite, sets colour, scale, sorting and spawn position, and finally turns auto-disable
 * back on. SetData must be called while the object is active, because Unity cannot start a
 * coroutine on an inactive object.
 */
using System.Collections;
using UnityEngine;

public class GraphicalObject : MonoBehaviour
{
    [Header("Data")]
    private GraphicalObjectData data;

    [Header("Components")]
    [SerializeField] private SpriteRenderer spriteRenderer;
    [SerializeField] private Transform layerOffsetTransfrom;
    [SerializeField] private Transform GFXTransfrom;
    [SerializeField] private AutoSetSpriteOrder autoSpriteOrder;
    [SerializeField] private AutoScaler autoScaler;
    [SerializeField] private AutoDisable autoDisable;
    private void OnEnable()
    {
        // Held off until the end of OnEveryOnEnable sets it back to true.
        autoDisable.doDisable = false;
        ToggleAutoSetSpriteOrder(false);
        ToggleAutoScaler(false);
    }
    public void SetData(GraphicalObjectData data)
    {
        this.data = data;
        StartCoroutine(nameof(OnEveryOnEnable));
    }
    private IEnumerator OnEveryOnEnable()
    {
        yield return null;

        // spriteAndLayerYOffset must not be empty. An empty array gives index 0, and the lookup
        // then throws.
        int randomIndex = Random.Range(0, data.spriteAndLayerYOffset.Length);

        spriteRenderer.sprite = data.spriteAndLayerYOffset[randomIndex].sprite;

        if (data.opacity != 1)
            spriteRenderer.color = new Color(1, 1, 1, data.opacity);
        else
            spriteRenderer.color = Color.white;

        GFXTransfrom.localScale = data.GFXScale;

        if (data.staticPos)
            transform.localScale = Vector3.one;
        else
            ToggleAutoScaler(true);

        // Uses the same random index as the sprite, so each sprite keeps its own y offset.
        layerOffsetTransfrom.localPosition = new Vector3(0, data.spriteAndLayerYOffset[randomIndex].yOffset);

        if (!data.staticLayerOrder)
            ToggleAutoSetSpriteOrder(true);
        else
            spriteRenderer.sortingOrder = data.staticLayerNumber;


        if (!data.staticPos)
        {
            // The y position is random between the two boundaries, and x is always the fixed spawn
            // position.
            transform.position = new Vector3(data.spawnXPos, Random.Range(data.spawnYMaxboundry, data.spawnYMinboundry));
        }
        else
        {
            transform.position = new Vector3(data.spawnXPos, data.staticYPos);
        }

        gameObject.name = spriteRenderer.sprite.name;

        autoDisable.doDisable = true;
    }
    private void ToggleAutoScaler(bool enable)
    {
        autoScaler.enabled = enable;
    }

    private void ToggleAutoSetSpriteOrder(bool enable)
    {
        autoSpriteOrder.enabled = enable;
    }
}
