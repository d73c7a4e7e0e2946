/*
 * Singleton health bar for the active boss. Awake keeps the first instance and takes a filled
 * Image among its children as the bar. Each enable fades in the portrait and bar and picks the
 * portrait sprite by which boss type exists in the scene. Disabling refills the bar, so the next
 * boss starts at full. ReduceHealthBar subtracts the normalized fractions that
 * BossDeath.TakeDamage sends.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BossHealthBar : MonoBehaviour
{
    public static BossHealthBar current;

    Image healthBar;
    [SerializeField] Image bossImage;

    [Header("Boss Sprites")]
    [SerializeField] Sprite scream;
    [SerializeField] Sprite kid;
    [SerializeField] Sprite gorilla;
    [SerializeField] Sprite tricycle;
    [SerializeField] Sprite foot;
    void Awake()
    {
        if (current != null && current != this)
        {
            Destroy(gameObject);
            return;
        }

        current = this;

        // If several children are filled Images, the last one found becomes the bar.
        foreach (Image image in GetComponentsInChildren<Image>())
        {
            if (image.type == Image.Type.Filled)
            {
                healthBar = image;
            }
        }
    }

    void OnEnable()
    {
        // The portrait fades from 0 to 1 over 1s. The bar waits 0.5s and then fades in over 2s.
        bossImage.DOFade(1, 1).From(0);
        healthBar.DOFade(1, 2).From(0).SetDelay(.5f);

        SetBossImage();

    }
    void OnDisable()
    {
        healthBar.fillAmount = 1;
    }

    public void ReduceHealthBar(float normalaizedDamage)
    {
        healthBar.fillAmount -= normalaizedDamage;

    }

    public void ActiveHealthBar()
    {
        gameObject.SetActive(true);
    }

    void SetBossImage()
    {
        // Checked in a fixed order, and the first boss type found wins.
        if (FindObjectOfType<BossOne>())
        {
            SetBossImage(scream);
        }
        else if (FindObjectOfType<KidBoss>())
        {
            SetBossImage(kid);
        }
        else if (FindObjectOfType<Gorilla>())
        {
            SetBossImage(gorilla);
        }
        else if (FindObjectOfType<TricycleBoss>())
        {
            SetBossImage(tricycle);
        }
        else if (FindObjectOfType<FootZombie>())
        {
            SetBossImage(foot);
        }
        else
        {
            Debug.LogWarning("No boss Found To set image");
        }
    }
    void SetBossImage(Sprite bossSprite)
    {
        bossImage.sprite = bossSprite;
        // Resizes the rect to the sprite's pixel size so different portraits keep their
        // proportions.
        bossImage.SetNativeSize();
    }

}
