/*
 * Singleton that shows a flash object for two seconds: DoFlash activates it and schedules Disable
 * to hide it again.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class ReviveFlash : MonoBehaviour
{
    public static ReviveFlash current;
    [SerializeField] private GameObject flash;

    private void Awake()
    {
        // The latest instance to wake becomes current, and the flash starts hidden.
        current = this;
        flash.SetActive(false);
    }

    public void DoFlash()
    {
        flash.SetActive(true);
        Invoke("Disable", 2);
    }

    private void Disable()
    {
        flash.SetActive(false);
    }
}
