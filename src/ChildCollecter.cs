/*
 * Once the player reaches or passes this object's x position, pays 100 coins per collected baby
 * and then calls GiveBabys, once per instance.
 */
using UnityEngine;

public class ChildCollecter : MonoBehaviour
{
    Transform playerTransfrom;
    bool babiesAreGivven;
    int eachBabyPrice = 100;
    void Awake()
    {
        playerTransfrom = FindObjectOfType<InputReader>().gameObject.transform;
    }
    private void Update()
    {
        if (transform.position.x - playerTransfrom.position.x <= 0)
        {
            if (!babiesAreGivven)
            {
                // The flag is set before paying, so later frames past the point skip the payout.
                babiesAreGivven = true;
                Babies babies = FindObjectOfType<Babies>();
                FindObjectOfType<PlayerWallet>().AddCoin(babies.babyCount * eachBabyPrice, false);
                babies.GiveBabys();
            }
        }
        
    }

    
}
