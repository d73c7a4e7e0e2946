/*
 * Moves its object right at speed units per second and shows the x position and the elapsed time
 * in two UI Text fields. Both reset while space is held.
 */
using UnityEngine;

using UnityEngine.InputSystem;
using UnityEngine.UI;

public class MoveSpeedUnityTest : MonoBehaviour
{
    [SerializeField] private float speed = 1.0f;
    private float timer = 0.0f;
    [SerializeField] private Text xPos;
    [SerializeField] private Text elapsedTime;

    private Keyboard keyBoard;

    // Use this for initialization
    void Awake()
    {
        keyBoard = Keyboard.current;
    }

    // Update is called once per frame
    void Update()
    {
        // Scaling by deltaTime makes the movement frame-rate independent. With speed 1, distance
        // and timer should grow together.
        transform.Translate(Vector2.right * Time.deltaTime * speed);
        xPos.text = "distance : " + transform.position.x.ToString();

        timer += Time.deltaTime;
        elapsedTime.text = "Timer : " + timer.ToString();

        // isPressed is true on every frame the key is held, so holding space keeps resetting both
        // values.
        if(keyBoard.spaceKey.isPressed)
        {
            Reset();
        }
    }

    private void Reset()
    {
        gameObject.transform.position = Vector2.zero;
        timer = 0;
    }
}
