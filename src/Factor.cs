/*
 * When the scene starts, writes each configured gun's name, ID and price in toman to an indented
 * JSON file under the persistent data path, replacing any earlier copy.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

[System.Serializable]
public class GunsInfo
{
    public List<string> text = new List<string>();
}
public class Factor : MonoBehaviour
{
    [SerializeField]
    GunData[] guns = default;
    void Start()
    {
        var data = new GunsInfo();
        // Each gun adds six strings: a blank spacer, its name, ID and price, then an underscore
        // line and another spacer.
        foreach (var gun in guns)
        {
            data.text.Add("           ");
            data.text.Add(gun.name);
            data.text.Add(gun.ID);
            data.text.Add(gun.priceInToman.ToString());
            data.text.Add("___________");
            data.text.Add("           ");
        }
        string json = JsonUtility.ToJson(data, true);
        File.WriteAllText(Application.persistentDataPath + "/gunInfo.json", json);
        Debug.Log("Saved");
    }
}
