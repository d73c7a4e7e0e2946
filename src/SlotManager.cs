/*
 * Keeps the pause-menu slots in step with the items the player owns. UpdatePauseMenuSlots looks
 * for a Bird and a MineDropper in the scene and checks the shoot-speed and shoot-damage flags on
 * PlayerAttackItems. The first time each item is seen it takes the next free slot, and every call
 * refreshes that slot's stars from the item's current level. Attack items fill slots from index 0
 * and support items from index 4, and a bool per item keeps it from taking a second slot.
 */
using System.Collections.Generic;
using UnityEngine;
public class SlotManager : MonoBehaviour
{
   
    PlayerAttackItems playerItems;
    /// <summary>
    /// Child slots in hierarchy order; the index order decides where each item is placed.
    /// </summary>
    List<Slot> slots= new List<Slot>();
    [Header("Data")]
    [SerializeField]ItemsButtonData mineDropperData;
    [SerializeField] ItemsButtonData birdData;
    [SerializeField] ItemsButtonData shootSpeedData;
    [SerializeField] ItemsButtonData shootDamageData;
    [SerializeField] ItemsStars stars;

    [Header("Boleans")]
    bool birdIsInSlot = false;
    bool mineIsInSlot = false;
    bool shootSpeedIsInSlot = false;
    bool shootDamageIsInSlot = false;

    [Header("Index Counter")]
    // for counternsurpamental items
    int attackSlotIndex = 0;
    // for counter support items
    int supportSlotIndex = 4;

    [Header("Slots")]
    Slot birdSlot;
    Slot mineSlot;
    Slot shootSpeedSlot;
    Slot shootDamageSlot;
    void Awake()
    {
        slots.AddRange(GetComponentsInChildren<Slot>());
        playerItems = FindObjectOfType<PlayerAttackItems>();
    }
    public void UpdatePauseMenuSlots()
    {
        print("Checking for items");
        
        Bird bird= FindObjectOfType<Bird>();
        if (bird)
        {
            if (!birdIsInSlot)
            {
                // The out parameter returns the slot just filled, so later calls refresh the same
                // slot.
                AddToAttackItemSlots(birdData, out birdSlot);
                birdIsInSlot = true;

                // Uses the raw level, while ButtomData shows level plus one; a level of 0 matches
                // no star case and leaves the sprite as it is.
                SetStar(birdSlot, bird.level);
            }
            else
            {
                SetStar(birdSlot, bird.level);
            }

        }

        MineDropper mine = FindObjectOfType<MineDropper>();
        if (mine)
        {
            if (!mineIsInSlot)
            {
                
                AddToAttackItemSlots(mineDropperData,out mineSlot);
                mineIsInSlot = true;
                SetStar(mineSlot, mine.level);
            }
            else
            {
                SetStar(mineSlot, mine.level);
            }
        }
        // Gun upgrades are tracked by flags and level counters on PlayerAttackItems rather than by
        // scene objects.
        if (playerItems.hasShootSpeed)
        {
            if (!shootSpeedIsInSlot)
            {

                AddToSuportItemSlots(shootSpeedData,out shootSpeedSlot);
                shootSpeedIsInSlot = true;
                SetStar(shootSpeedSlot, playerItems.gunSpeedLevel);
            }
            else
            {
                SetStar(shootSpeedSlot, playerItems.gunSpeedLevel);
            }
        }
        if (playerItems.hasShootDamage)
        {
            if (!shootDamageIsInSlot)
            {

                AddToSuportItemSlots(shootDamageData,out shootDamageSlot);
                shootDamageIsInSlot = true;
                SetStar(shootDamageSlot, playerItems.gunDamageLevel);
            }
            else
            {
                SetStar(shootDamageSlot, playerItems.gunDamageLevel);
            }
        }
    }
    void AddToAttackItemSlots(ItemsButtonData data, out Slot relatedSlot)
    {
        // Attack slots take indexes 0, 1 and so on; the counter is never reset, so a slot stays
        // assigned for this component's lifetime.
        slots[attackSlotIndex].SetItemImage(data);
        relatedSlot = slots[attackSlotIndex];
        attackSlotIndex++;

    }
    void AddToSuportItemSlots(ItemsButtonData data, out Slot relatedSlot)
    {
       
        // Support slots start at index 4, so both gun upgrades need at least six child slots.
        slots[supportSlotIndex].SetItemImage(data);
        relatedSlot = slots[supportSlotIndex];
        supportSlotIndex++;
    }
    private void SetStar(Slot slot, int level)
    {
        // Levels outside 1–6 leave the slot's star sprite unchanged.
        switch (level)
        {
            case 1:
                slot.SetStarImage(stars.level1);
                break;
            case 2:
                slot.SetStarImage(stars.level2);
                break;
            case 3:
                slot.SetStarImage(stars.level3);
                break;
            case 4:
                slot.SetStarImage(stars.level4);
                break;
            case 5:
                slot.SetStarImage(stars.level5);
                break;
            case 6:
                slot.SetStarImage(stars.level6);
                break;


        }
    }

}
