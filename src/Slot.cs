/*
 * One pause-menu slot showing an item icon and a star sprite; SlotManager fills both, and each
 * setter resizes its image to the new sprite's native size.
 */
using UnityEngine;
using UnityEngine.UI;
public class Slot : MonoBehaviour
{
    [SerializeField] Image itemImage;
    [SerializeField] Image starImage;

    private void Awake()
    {
       
    }

    public void SetItemImage(ItemsButtonData data)
    {
        itemImage.sprite = data.Image;
        itemImage.SetNativeSize();
    }

    public void SetStarImage( Sprite sprite)
    {
        starImage.sprite = sprite;
        starImage.SetNativeSize();
    }



}
