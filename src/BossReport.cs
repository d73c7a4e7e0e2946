using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// HUD warning that a boss comes: shows the panel with the coming boss for a few seconds.
/// </summary>
public class BossReport : MonoBehaviour
{
    public static BossReport current;

    [SerializeField] GameObject panel;
    [SerializeField] Image bossImage;

    [Header("Boss Sprites")]
    [Tooltip("In level order: scream, kid, gorilla, tricycle, foot")]
    [SerializeField] List<Sprite> bossSprites = new List<Sprite>();

    [SerializeField] float duration = 3f;

    void Awake()
    {
        if (current != null && current != this)
        {
            Destroy(gameObject);
            return;
        }
        current = this;

        panel.SetActive(false);
    }

    /// <summary>
    /// Level is EnemySpawner's level, 1 for the first boss up to 5 for the last.
    /// </summary>
    public void ShowBossWarning(int level)
    {
        bossImage.sprite = bossSprites[level - 1];
        bossImage.SetNativeSize();
        panel.SetActive(true);

        // A new warning restarts the timer.
        StopCoroutine(nameof(HideWarning));
        StartCoroutine(nameof(HideWarning));
    }

    IEnumerator HideWarning()
    {
        yield return new WaitForSeconds(duration);
        panel.SetActive(false);
    }
}
