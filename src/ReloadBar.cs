/*
 * Draws a radial reload bar by lowering the _Arc2 value of its own material copy from 360 at
 * fillingSpeed per second. It hides itself when the value falls below 1 and resets the value to
 * 360 when disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReloadBar : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer barSpriteRenderer;
    Material rootMaterial;

    [SerializeField]
    Material material;
    float value = 360;
    public float fillingSpeed;
    private void Awake()
    {
        rootMaterial = barSpriteRenderer.material;
        // A copy, so changing _Arc2 affects only this bar's sprite.
        material = new Material(rootMaterial);
        barSpriteRenderer.material = material;
    }
    private void OnDestroy()
    {
        // Both the getter's instance and the copy belong to this bar alone.
        Destroy(rootMaterial);
        Destroy(material);
    }
    private void Update()
    {
        barSpriteRenderer.material.SetFloat("_Arc2", value);

        // With fillingSpeed 180, the value drops from 360 to below 1 in about 2 seconds.
        value -= Time.deltaTime * fillingSpeed;
        if (value < 1)
        {
            gameObject.SetActive(false);
        }
    }

    private void OnDisable()
    {
        // Reset here so the next enable starts from a full bar.
        value = 360;
    }
}
