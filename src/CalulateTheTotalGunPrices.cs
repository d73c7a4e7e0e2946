/*
 * At Start, sums priceInToman over each of the two gun arrays, adding onto whatever totals
 * feriToman and miniFeriToman already hold from the inspector.
 */
using UnityEngine;

public class CalulateTheTotalGunPrices : MonoBehaviour
{
    [SerializeField] GunData[] feriGuns;
    [SerializeField] GunData[] miniFeriGuns;

    [SerializeField] float feriToman, miniFeriToman;
    void Start()
    {
        foreach (var gun in feriGuns)
        {
            feriToman += gun.priceInToman;
        }
        foreach (var gun in miniFeriGuns)
        {
            miniFeriToman += gun.priceInToman;
        }
    }

    
}
