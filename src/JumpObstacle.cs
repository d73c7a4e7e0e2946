/*
 * Scrolls left each frame at the shared UniversalSpeed and measures its horizontal distance to the
 * player, which is found through InputReader.
 */
using UnityEngine;

public class JumpObstacle : MonoBehaviour
{
    private Transform playerTransform;
    private float playerDistance;

    private float tickNess = .5f;
    private UniversalSpeed universalSpeed;

    private void Awake()
    {
        playerTransform = FindObjectOfType<InputReader>().gameObject.transform;
    }
    // Start is called before the first frame update
    void Start()
    {

        universalSpeed = UniversalSpeed.current;
      
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector2.left * universalSpeed.speed * Time.deltaTime);
        playerDistance = Mathf.Abs(playerTransform.position.x - transform.position.x);
        // Within 0.5 units on x, a hit is logged only while the player's z is 0; any other z
        // counts as clear.
        if (playerDistance <= tickNess)
        {
            if (playerTransform.position.z == 0)
            {
                print("hited to obstacle");
            }
        }
    }
}
