/*
 * Deactivates this object, or its parent when disableParent is set, either disableDelay seconds
 * after each enable or once its renderer is unseen while left of x = 0.
 */
using UnityEngine;

public class AutoDisable : MonoBehaviour
{
    [Header("Disable with timer")]
    [SerializeField] bool disableWithTimer;
    [SerializeField] float disableDelay = 2;
    [SerializeField] bool disableParent = true;
    public bool doDisable = true;
    void OnEnable()
    {
        if (disableWithTimer)
        {
            Invoke("DisableWithTimer",disableDelay);
        }
    }
    void OnBecameInvisible()
    {
        if (disableWithTimer)
            return;
        if (gameObject.transform.position.x < 0)
            Disable();
    }
    void DisableWithTimer()
    {
        Disable();
    }
    void Disable()
    {
        // Clearing doDisable blocks both paths, including a timer already scheduled.
        if (!doDisable) return;

        if (disableParent)
        {
            transform.parent.gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
