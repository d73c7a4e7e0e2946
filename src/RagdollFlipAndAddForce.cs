/*
 * On start, pushes a ragdoll body with a random sideways impulse: leftward normally, or rightward
 * when a negative x scale mirrors the object. When the object is mirrored, every child hinge's
 * angle limits are first shifted by 50 degrees.
 */
using UnityEngine;

public class RagdollFlipAndAddForce : MonoBehaviour
{

    [SerializeField] Rigidbody2D rb;
    [SerializeField] HingeJoint2D[] joints;
    [SerializeField] bool isFliped;

    private void Awake()
    {
    }

    private void Start()
    {
        HandleCharacterFlip();

        // The integer overload of Random.Range gives whole numbers from 5 to 19.
        float force = Random.Range(5, 20);

        if (!isFliped)
        {
          rb.AddForce(Vector2.left * force, ForceMode2D.Impulse);
        }
        else
        {

            rb.AddForce(Vector2.right * force, ForceMode2D.Impulse);
        }
    }

    private void HandleCharacterFlip()
    {
       
        if (transform.localScale.x < 0)
        {
            print("fliped");
            isFliped = true;
        }
       
        // isFliped can also be set in the Inspector, which flips the joints even with a positive
        // scale.
        if (isFliped)
        {
            FlipJoints();
        }
    }

    void FlipJoints()
    {
        joints = GetComponentsInChildren<HingeJoint2D>();

        foreach (var item in joints)
        {
            // The limits are a struct value, so the new values take effect only when assigned back
            // to the joint; for example, -30..30 becomes 20..80.
            JointAngleLimits2D limits = new JointAngleLimits2D();

            float additionalRotation = 50;

            limits.max = item.limits.max+ additionalRotation;
            limits.min =  item.limits.min + additionalRotation;

            item.limits = limits;
        }
    }

}
