/*
 * Scrolls the background texture by shifting its material offset every frame, at a fifteenth of
 * the shared UniversalSpeed value.
 */
using UnityEngine;

public class MoveTheBackGround : MonoBehaviour
{
    Renderer backgroundRenderer;

    UniversalSpeed universalSpeed;

    Vector2 point;

    private void Awake()
    {
        backgroundRenderer = GetComponent<MeshRenderer>();

    }

    private void Start()
    {
        universalSpeed = UniversalSpeed.current;
    }


    void Update()
    {
        backgroundRenderer.material.mainTextureOffset = -point; //we add - so the moving direction look like that

        // Example: a speed of 30 moves the texture offset by 2 units per second.
        point += Vector2.left * universalSpeed.speed/15f * Time.deltaTime;

    }
}
