/*
 * Keeps the player inside the world bounds of a boundary sprite, switching to a separate sprite
 * during boss time. Each frame it reads the active sprite's bounds and clamps the player's x and y
 * to them. At start, this object plays a DOTween slide along x.
 */
using DG.Tweening;
using UnityEngine;

public class Boundary : MonoBehaviour
{
    public static Boundary current;

    [SerializeField] bool DoAnimation = true;
    private SpriteRenderer spriteRenderer;
    private float xValue;
    public float negativeXValue;
    private float yValue;
    private float negativeYValue;

    [SerializeField] private Transform playerTransform;
    [SerializeField] private SpriteRenderer standardRendererBoundry;
    [SerializeField] private SpriteRenderer bossTimeRendererBoundry;

    private void Awake()
    {
        // A later copy destroys itself before taking part, so current stays on the first instance.
        if (current != null && current != this)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            current = this;
            spriteRenderer = standardRendererBoundry;
            if (playerTransform == null)
            {
                Debug.LogWarning("Please Drag Player Transform");
            }
        }
    }

    void Start()
    {
        PlayerComingAnimation();
    }

    void Update()
    {
        // Bounds are read before clamping each frame, so a renderer switch or a moving sprite
        // takes effect on the next frame.
        GetBoundaryValues();
        KeepPlayerInBoundary();
    }

    private void PlayerComingAnimation()
    {
        if (!DoAnimation) { return; }
        float xPos = transform.position.x;
        float animationTimeNeeded = 4f;
        float curveHeight = 5f;
        transform.DOMoveX(xPos + curveHeight, animationTimeNeeded).From(-20f, true);
        // Starts once the 4-second tween has finished and moves x back to its starting value over
        // half a second.
        transform.DOMoveX(xPos, .5f).SetDelay(animationTimeNeeded);// to snap when player is done with the curve

    }

    private void GetBoundaryValues()
    {
        //Get current boundary values
        yValue = spriteRenderer.bounds.max.y;
        xValue = spriteRenderer.bounds.max.x;
        negativeYValue = spriteRenderer.bounds.min.y;
        negativeXValue = spriteRenderer.bounds.min.x;
    }

    private void KeepPlayerInBoundary()
    {
        //Current player position
        Vector3 viewPos = playerTransform.position;

        // Clamp player position within the range of generated values
        viewPos.x = Mathf.Clamp(viewPos.x, negativeXValue, xValue);

        // With bounds from -3 to 3 in y, a player at y = 4.5 is put at 3.
        viewPos.y = Mathf.Clamp(viewPos.y, negativeYValue, yValue);

        //Send updated vector position
        playerTransform.position = viewPos;
    }



    public void SetToBossBoundry() { spriteRenderer = bossTimeRendererBoundry; }
    public void SetToNormalBoundry() { spriteRenderer = standardRendererBoundry; }

}
