/*
 * Fills a filled Image among its children in proportion to kills made toward the next upgrade. It
 * starts empty, and RestUpgradeBar empties it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeBar : MonoBehaviour
{
    Image[] imageComponents;
    Image upgradeBar;
    float barValue;
    [SerializeField] float oneUnitOfBar;
    void Awake()
    {
        imageComponents = GetComponentsInChildren<Image>();

        foreach (Image image in imageComponents)
        {
            if(image.type == Image.Type.Filled)
            {
                upgradeBar = image;
            }
        }
        upgradeBar.fillAmount = barValue;
    }

    public void SetBarValue()
    {
        // For example, requiredKills 8 gives 0.125 per kill, so 3 kills fill 0.375.
        oneUnitOfBar = 1f / KillCounter.current.requiredKills;

        upgradeBar.fillAmount = oneUnitOfBar * KillCounter.current.killCount;
    }

    public void RestUpgradeBar()
    {
        upgradeBar.fillAmount = 0;

    }
}
