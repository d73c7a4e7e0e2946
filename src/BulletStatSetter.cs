/*
 * Writes the remaining bullet count into one of two right-to-left text fields: feri when isFeri is
 * true, miniFeri otherwise.
 */
using UnityEngine;
using RTLTMPro;

public class BulletStatSetter : MonoBehaviour
{
    [SerializeField] RTLTextMeshPro feri;
    [SerializeField] RTLTextMeshPro miniFeri;

    public void SetBulletStat(bool isFeri,float remainingBullet)
    {
        if (isFeri)
        {
            feri.text = remainingBullet.ToString();
        }
        else
        {
            miniFeri.text = remainingBullet.ToString();
        }
    }
}
