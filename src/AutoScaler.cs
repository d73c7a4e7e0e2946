/*
 * Resizes an object by its world height: it shrinks above y = 0 and grows below, relative to a
 * stored base scale. Static objects are scaled once, 0.1 seconds after each enable, and the others
 * every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AutoScaler : MonoBehaviour
{


    [SerializeField] [Tooltip("NormalScale is set automaticly when script is attached & when its magnitude is zero")] private Vector3 normalScale = Vector3.zero;
    
    [SerializeField] private float topHalfScaleRate = 500;
    [SerializeField] private float buttomHalfScaleRate = 500;
    [SerializeField] private bool standardScaleIsSet;
    [SerializeField] private bool isStatic;

    private void Reset()
    {
        if (!standardScaleIsSet) 
        {
            normalScale = transform.localScale;
            standardScaleIsSet = true;
        }
    }

    private void OnEnable()
    {
        if (!isStatic) { return; }
        StartCoroutine("SetScaleWithADelay");
    }

    // Update is called once per frame
    void Update()
    {
        if (isStatic) { return; }
        SetScale();
    }

    IEnumerator SetScaleWithADelay()
    {
        yield return new WaitForSeconds(.1f);
        SetScale();
    }

    private void SetScale()
    {
        // A zero base scale means none has been captured yet, so Reset records the current scale
        // and this pass is skipped.
        if (normalScale.sqrMagnitude == 0)
        {
            Reset();
            return;
        }
        if (transform.position.y >= 0)
        {
            // The same amount is applied on all axes. At y = 100 with rate 500, a base of (1,1,1)
            // becomes (0.8,0.8,0.8), and at y = -250 it becomes (1.5,1.5,1.5).
            float yPointOnScale = transform.position.y / topHalfScaleRate;
            transform.localScale = normalScale - new Vector3(yPointOnScale, yPointOnScale, yPointOnScale);
        }
        if (transform.position.y < 0)
        {
            float yPointOnScale = Mathf.Abs(transform.position.y / buttomHalfScaleRate);
            transform.localScale = normalScale + new Vector3(yPointOnScale, yPointOnScale, yPointOnScale);

        }
    }
}
