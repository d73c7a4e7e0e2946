/*
 * Each LateUpdate, clamps this sprite inside a rectangle taken from the main camera. The rectangle
 * leaves a margin on each side, measured in tenths of the half-screen extent, plus half the
 * sprite's size. That world-space extent is computed once in Awake from a fixed screen point, not
 * from the current screen size.
 */
using UnityEngine;

public class OldBoundryScript : MonoBehaviour
{

    [SerializeField] float fromRight = 3f;
    [SerializeField] float fromLeft = 3f;
    [SerializeField] float fromDown = 3f;
    [SerializeField] float fromUp = 3f;
    private Vector2 screenBoundry;
    private Vector2 spriteBoundry;
    private float screenXBoundryDividedByTen;
    private float screenYBoundryDividedByTen;

    void Awake()
    {
        // The world point of screen pixel (673, 378) becomes the ±x and ±y bounds, symmetric about
        // the world origin.
        screenBoundry = Camera.main.ScreenToWorldPoint(new Vector2( //one pixel one unit roughly
       1346 / 2, 756/2)); //you have to check camera screen value

        // Subtracting half the sprite's size keeps its whole body inside, not just its centre.
        spriteBoundry.x = GetComponent<SpriteRenderer>().bounds.size.x / 2;
        spriteBoundry.y = GetComponent<SpriteRenderer>().bounds.size.y / 2;

        // A tenth of the half-extent, so a margin of 3 keeps the object 30% in from that edge.
        screenXBoundryDividedByTen = screenBoundry.x / 10;
        screenYBoundryDividedByTen = screenBoundry.y / 10;
    }

    private void LateUpdate()
    {
        print(Screen.width.ToString() + "Width/" + Screen.height.ToString() + "Height");
        KeepPlayerInBoundry();
        
    }

    void KeepPlayerInBoundry()
    {
        Vector2 newPosition = transform.position;
        // Example: with screenBoundry.x at 10, a margin of 3 and a sprite half-width of 0.5, x is
        // clamped to [-6.5, 6.5].
        newPosition.x = Mathf.Clamp(newPosition.x, -screenBoundry.x + (fromLeft *
        screenXBoundryDividedByTen) + spriteBoundry.x, screenBoundry.x - (fromRight *
        screenXBoundryDividedByTen) - spriteBoundry.x);
        newPosition.y = Mathf.Clamp(newPosition.y, -screenBoundry.y + (fromDown *
        screenYBoundryDividedByTen) + spriteBoundry.y, screenBoundry.y - (fromUp * 
        screenYBoundryDividedByTen) - spriteBoundry.y);

        transform.position = newPosition;
    }
}
