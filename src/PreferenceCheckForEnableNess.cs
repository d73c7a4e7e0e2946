/*
 * Deactivates its GameObject in Awake when the PlayerPrefs integer under key equals 1; a missing
 * key reads as 0 and leaves the object active.
 */
using UnityEngine;

public class PreferenceCheckForEnableNess : MonoBehaviour
{
    [SerializeField] private string key = "AllGuns";
    
    private void Awake()
    {
        if (PlayerPrefs.GetInt(key) == 1)
        {
            gameObject.SetActive(false);
        }
    }
}
