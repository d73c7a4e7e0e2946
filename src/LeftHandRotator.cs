/*
 * Turns this object every frame so its x axis points from its pivot at the grab point, following
 * the grab point as it moves.
 */
using UnityEngine;

public class LeftHandRotator : MonoBehaviour
{
   [SerializeField] private Transform grabPoint;
   [SerializeField] private Vector2 pivotToGrabPointVector;

   private void Update()
   { 
       SetLeftHandRotation();
   }

   private void SetLeftHandRotation()
   {
       // Overwritten each frame, so any value set in the inspector has no lasting effect.
       pivotToGrabPointVector = grabPoint.position - transform.position;
       var angle = Mathf.Atan2(pivotToGrabPointVector.y, pivotToGrabPointVector.x) * Mathf.Rad2Deg;
       transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, angle));
   }

}
