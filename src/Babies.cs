/*
 * Shows a fixed set of baby objects as a counter. AddBaby activates the first babyCount entries,
 * while LoseBabys and GiveBabys hide them and reset the count; LoseBabys also drops one pooled
 * lost-baby object nearby.
 */
using System;
using UnityEngine;

public class Babies : MonoBehaviour
{
   [SerializeField]  private GameObject[] babies;
    public int babyCount;

    private void Awake()
    {
        foreach (var baby in babies)
        {
            baby.SetActive(false);
        }
    }

    public void AddBaby()
    {
        // At the array length the call returns early, so extra calls change nothing and the loop
        // below never indexes past the array.
        if(babyCount == babies.Length) return;
        babyCount++;
        for (int i = 0; i < babyCount; i++)
        {
            if (!babies[i].activeInHierarchy)
            {
                babies[i].SetActive(true);
            }
        }
    }

    public void LoseBabys()
    {
        // With no babies, nothing is hidden and no lost baby is spawned.
        if(babyCount <= 0) {Debug.Log("There is no baby to remove"); return;}
        for (int i = 0; i < babyCount; i++)
        {
            babies[i].SetActive(false);
        }

        var spawnedBaby = UniversalPool.current.GiveMeObject(PooledObject.LostBaby);
        // Random offset of up to half a unit on each axis, so the dropped baby lands close to this
        // object.
        var newSpawnPos = new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f));
        spawnedBaby.transform.position = transform.position + newSpawnPos;
        babyCount = 0;
    }

    public void GiveBabys()
    {
        for (int i = 0; i < babyCount; i++)
        {
            babies[i].SetActive(false);
        }
        
        babyCount = 0;
    }
}
