/*
 * Tags a menu GameObject with its MenuType so MenuManager can find it among its children.
 */
using UnityEngine;
public class MenuMember : MonoBehaviour
{
   public MenuType menuType;

}
