/*
 * Each frame stretches, centres and rotates this sprite between two transforms so it spans the gap
 * like a rope.
 */
using UnityEngine;

public class RopeScale : MonoBehaviour
{
    SpriteRenderer sRenderer;
    Vector3 initialScale;

    [SerializeField] private Transform startPos;
    [SerializeField] private Transform endPos;

    private void Awake()
    {
        sRenderer = GetComponent<SpriteRenderer>();
        initialScale = transform.localScale;
    }

    void Update()
    {
        float newScale = Vector3.Distance(startPos.position, endPos.position);
        // X scale is the distance divided by 3, so a 6-unit gap gives scale 2; Y and Z keep their
        // starting values.
        transform.localScale = new Vector3(newScale / 3, initialScale.y, initialScale.z);

        Vector3 newPos = (startPos.transform.position + endPos.transform.position) / 2;
        transform.position = newPos;
        Vector3 newRotation = (endPos).transform.position - (startPos).transform.position;
        // Assigning transform.right points the local X axis from the start point to the end point.
        transform.right = newRotation;
    }
}
