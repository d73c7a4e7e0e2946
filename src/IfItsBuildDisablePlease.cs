using UnityEngine;

/// <summary>
/// Keeps this object only when running inside the editor.
/// </summary>
public class IfItsBuildDisablePlease : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (Application.isEditor)
        {

        }
        else
        {
            gameObject.SetActive(false);
        }
    }

}
