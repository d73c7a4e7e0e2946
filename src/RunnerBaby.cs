/*
 * Detaches from its parent and appears at the player on enable, then each frame moves at
 * followSpeed units per second toward a point offset from the player, one unit behind by default.
 */
using UnityEngine;
using DG.Tweening;

public class RunnerBaby : MonoBehaviour
{
    [SerializeField] Vector2 runningPosOffset = new Vector2(-1, 0);
    Transform playerPos;
    float followSpeed = 3;
    void Awake()
    {
        playerPos = FindObjectOfType<InputReader>().gameObject.transform;
    }

    void OnEnable()
    {
        transform.position = playerPos.position;
        gameObject.transform.parent = null;
    }

    void Update()
    {
        transform.position = Vector2.MoveTowards(transform.position, new Vector2(playerPos.position.x, playerPos.position.y)+runningPosOffset, followSpeed * Time.deltaTime);
    }
}
