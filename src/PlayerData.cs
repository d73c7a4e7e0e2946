/*
 * A persistent singleton holds coins, bought gun IDs, the chosen guns, a gameplay checkpoint and
 * sound flags, and DontDestroyOnLoad keeps it across scenes. Awake sets the save path, loads the
 * file and subscribes to scene unloads. Save turns a private Data snapshot into JSON, XORs it with
 * a repeating key and writes it to the persistent data folder, and load reverses those steps. A
 * checkpoint is recorded by SaveCheckPoint, consumed by
 * GetCheckPointLevelIndexAndSetUniversalSpeed, and cleared by ResetCheckPoint when the player
 * leaves the GamePlay scene or quits inside it after using it.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerData : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; any later instance removes itself.
    /// </summary>
    public static PlayerData current;

    string path;

    public int coins { get; private set; } // can be accessed by other scripts to read

    public List<string> boughtGunsIds;
    public GunData feriGun;
    public GunData miniFeriGun;

    [Tooltip("Add Manually")]
    [SerializeField]
    string[] defualtGunsId;

    [Header("Checkpoint")]
    private int checkPointLevel;
    private float universalSpeedInCheckPoint;
    public bool checkPointUsed { get; private set; }
    public bool hasCheckPoint { get; private set; }

    public bool SoundOn = true;
    public bool MusicOn = true;
    private void Awake()
    {
        if (PlayerData.current != null && PlayerData.current != this) //first and only player data object
        {
            // Destroy(this) removes only this component, not its GameObject.
            Destroy(this);
            return;
        }

        current = this;


        path = Path.Combine(Application.persistentDataPath, "SaveFile.json");
        DontDestroyOnLoad(this.gameObject);

        load();

        SceneManager.sceneUnloaded += SceneUnLoaded;
    }


    private void OnApplicationQuit()
    {
        // Quitting during gameplay with a used checkpoint clears it and saves, so the next launch
        // starts without it.
        if (SceneManager.GetActiveScene().name == gamePlaySceneName)
        {
            Debug.Log("CheckPointReset");
            if (checkPointUsed)
            {
                ResetCheckPoint();
                Save();
            }
        }
    }
    string gamePlaySceneName = "GamePlay";
    private void SceneUnLoaded(Scene arg0)
    {
        // Leaving gameplay after using the checkpoint clears it on disk too; an unused
        // checkpoint is written to disk.
        if (arg0.name == gamePlaySceneName)
        {
            if (checkPointUsed)
            {
                ResetCheckPoint();
                Save();
                return;
            }
            if (hasCheckPoint && !checkPointUsed)
            {
                Save();
                Debug.Log("CheckPoint Saved");
            }
        }
    }

    public void SaveCheckPoint()
    {
         // Needs an EnemySpawner in the scene and UniversalSpeed.current set; the checkpoint stays
         // in memory only until Save runs.
         checkPointLevel = FindObjectOfType<EnemySpawner>().level;
         universalSpeedInCheckPoint = UniversalSpeed.current.speed;
         hasCheckPoint = true;
    }
    public int GetCheckPointLevelIndexAndSetUniversalSpeed()
    {
        // Marking the checkpoint used means any later Save writes no checkpoint.
        checkPointUsed = true;
        UniversalSpeed.current.SetSpeed(universalSpeedInCheckPoint);
        return checkPointLevel;
    }
    public void ResetCheckPoint()
    {
        checkPointLevel = 0;
        universalSpeedInCheckPoint = 0;
        hasCheckPoint = false;
        checkPointUsed = false;
    }
    public void Save()
    {
        Data data = new Data();
        data.coin = coins;
        data.boughtGunsIds = boughtGunsIds;
        data.feriChosenGunID = feriGun.ID;
        data.miniFeriChosenGunID = miniFeriGun.ID;


        // Only an unused checkpoint is written; otherwise the fields are zeroed, which overwrites
        // any checkpoint stored earlier.
        if (hasCheckPoint && !checkPointUsed)
        {
            data.hasCheckPointAndHasntUsedIt = true;
            data.savedLevelIndex = checkPointLevel;
            data.universalSpeed = universalSpeedInCheckPoint;
        }
        else
        {
            data.hasCheckPointAndHasntUsedIt = false;
            data.savedLevelIndex = 0;
            data.universalSpeed = 0;
        }

        string json = JsonUtility.ToJson(data);
        json = Encryptor(json);

        File.WriteAllText(path, json);
    }

    private void load()
    {
        // On a first run only the default guns are added; coins stay 0, and feriGun and
        // miniFeriGun keep their Inspector values.
        if (!File.Exists(path))
        {
            Debug.Log("No file Found To load");

            AddDefualtGuns();
            return;
        }
        string json = File.ReadAllText(path);
        json = Encryptor(json);

        Data data = JsonUtility.FromJson<Data>(json);
        coins = data.coin;

        // The saved list replaces the current one wholesale; default IDs are added only on the
        // no-file path above.
        boughtGunsIds = data.boughtGunsIds;


        // Needs a GunPreview in the scene at this point; if no ID matches, the Inspector gun stays
        // selected.
        GunPreview gunPreview = FindObjectOfType<GunPreview>();

        foreach (var gun in gunPreview.feriGuns)
        {
            if (gun.ID == data.feriChosenGunID)
            {
                this.feriGun = gun; break;
            }
        }

        foreach (var gun in gunPreview.miniFeriGuns)
        {
            if (gun.ID == data.miniFeriChosenGunID)
            {
                this.miniFeriGun = gun; break;
            }
        }


        if (data.hasCheckPointAndHasntUsedIt)
        {
            checkPointLevel = data.savedLevelIndex;

            hasCheckPoint = true;
            checkPointUsed = false;
            universalSpeedInCheckPoint = data.universalSpeed;
        }

    }

    private void AddDefualtGuns()
    {
        foreach (var gunId in defualtGunsId)
        {
            // IDs already present are skipped, so a repeated default ID is added once.
            if (!boughtGunsIds.Contains(gunId))
            {
                boughtGunsIds.Add(gunId);
            }
        }
        Debug.Log("Default guns added");
    }

    public void AddCoinAndSave(int coinCount)
    {
        coins += coinCount;
        Save();
    }

    public void RemoveCoinAndSave(int coinCount)
    {
        // No balance check is made here; any amount is subtracted and saved at once.
        coins -= coinCount;
        Save();
    }


    private readonly string yadegari = "SAVE_FILE_KEY_PLACEHOLDER";
    /// <summary>
    /// Each character code is XORed with the key character at index i modulo the key length; with a
    /// 3-character key, position 5 uses key[2]. Applying the function twice returns the input, so
    /// the same method both encodes and decodes.
    /// </summary>
    private string Encryptor(string data)
    {
        string outputString = "";
        for (int i = 0; i < data.Length; i++)
        {
            outputString += ((char)(data[i] ^ yadegari[(i % yadegari.Length)])).ToString();

        }
        return outputString;
    }


    public void ToggleMusic()
    {
        MusicOn = !MusicOn;
    }
    public void ToggleSound()
    {
    }


    /// <summary>
    /// JsonUtility matches fields by name, so renaming one makes older save files load that value
    /// as its default.
    /// </summary>
    private class Data
    {
        public int coin;
        public List<string> boughtGunsIds;
        public string feriChosenGunID;
        public string miniFeriChosenGunID;

        public bool hasCheckPointAndHasntUsedIt;
        public int savedLevelIndex;
        public float universalSpeed;
    }
}
