using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class EnvironmentSpawner : MonoBehaviour
{
    /// <summary>
    /// Coins paid for each rescued baby at each level change.
    /// </summary>
    int eachBabyPrice = 50;

    #region InputFields
    //SpawnObject Data
    [Header ("Level Data")]
    [Space]
    public LevelData street;
    public LevelData tutorial;
    public LevelData labratory;
    public LevelData desert;
    public LevelData military;
    public LevelData jungle;
    public LevelData mountain;
    public LevelData tunnel;
    public LevelData justTunnelWall;
    LevelData currentLevel;


    //spawn every 
    [Header("Graphical Object")]
    [SerializeField] GameObject graphicalObject;
    [SerializeField] List<GameObject> GraphicalObjectPool;

    //Timing and Object Scale
    [Header("Universal Delay Scale & Move")]
    [Space]
    UniversalSpeed universalSpeed;
    float universalSpawnScale;
    Transform universalMove;

    //Backgrounds
    [Header ("BKG")]
    [Space]
    [SerializeField] SpriteRenderer backGroundSpriteRenderer;

    // reset player position
    [Header ("Player Components")]
    [Space]
    [SerializeField] Transform playerTransorm;
    [SerializeField] Move playerMove;
    [SerializeField] PlayerWallet wallet;
    [SerializeField] Babies baby;
    #endregion


    #region Scene Index
    [Header ("Scene Index")]
    int gameScene = 2;
    int taturailScene = 3;
    #endregion
    #region WaitForSeconds

    [Header ("WaitForSeconds")]
    WaitForSeconds tunnelDuration = new WaitForSeconds(5);
    WaitForSeconds giveCoinDelay = new WaitForSeconds(2);
    WaitForSeconds giveBabyDelay = new WaitForSeconds(1.5f);
    WaitForSeconds resetPlayerControllDelay = new WaitForSeconds(2);
    WaitForSeconds backGroundChangeDelay = new WaitForSeconds(1.5f);
    #endregion
    #region Rain
    [SerializeField] List<AnimationCurve> pattersList =new  List<AnimationCurve>();
    #endregion
    void Start()
    {

        //Level
        universalMove = GameObject.Find("UniversalMove").transform;
        //Level Move speed controller and Level Move speed controller
        universalSpeed = UniversalSpeed.current;

        //set first level when game start 
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == gameScene)
        {
            SetStartingLevel();
        }
        //just set tutorial if we are in levelSelectScene
        else
        {
            StartCoroutine("SetLevelData", tutorial);
        }
    }
    void Update()
    {
        CalculateUniversalDelayScale();
    }
    #region EnviromentSwitch

    public void SetStartingLevel()
    {
        // Level comes from EnemySpawner, which sets it in Awake, so it is ready before this Start
        // reads it.
        int level = FindObjectOfType<EnemySpawner>().level;

        switch (level)
        {
            case 1:
                StartCoroutine("SetLevelData", street);
                break;
            case 2:
                StartCoroutine("SetLevelData", desert);
                break;
            case 3:
                StartCoroutine("SetLevelData", military);
                break;
            case 4:
                StartCoroutine("SetLevelData", jungle);
                break;
            case 5:
                StartCoroutine("SetLevelData", mountain);
                break;
            default:
                break;
        }
    }

    public void ChangeLevelRequest(int level)
    {
        switch (level)
        {
            case 1:
                StartCoroutine("ChangeLevelFlow", street);
                break;
            case 2:
                StartCoroutine("ChangeLevelFlow", desert);
                break;
            case 3:
                StartCoroutine("ChangeLevelFlow", military);
                break;
            case 4:
                StartCoroutine("ChangeLevelFlow", jungle);
                break;
            case 5:
                StartCoroutine("ChangeLevelFlow", mountain);
                break;
            // Levels 6–9 keep the current environment. Level 10 shows only the tunnel wall.
            case 6:
            case 7:
            case 8:
            case 9:
                break;
            case 10:
                StartCoroutine("ChangeLevelFlow", justTunnelWall);
                break;
        }
        
    }
    /// <summary>
    /// Sequence: tunnel, target environment after 5s, baby report after 1.5s, payout after another
    /// 1.5s, then controls return 2s later.
    /// </summary>
    IEnumerator ChangeLevelFlow(LevelData targetLevel)
    {
        //start tunnel romation and changing
        StartCoroutine("SetLevelData", tunnel);
        //character and babas move to heart
        playerTransorm.DOMove(new Vector3(0, 0, 0), 2);
        //characterControllerOff
        playerMove.enabled = false;


        //wait for tunnel to end
        yield return tunnelDuration;
        //after end get another environment
        StartCoroutine("SetLevelData", targetLevel);
        //wait give baby delay
        yield return giveBabyDelay;
        //add baby to bocks
        UIManager.current.babyReportImage.gameObject.SetActive(true);
        //wait give baby delay
        yield return giveBabyDelay;
        //baby come back and give money 
        if (baby.babyCount > 0)
        {
            // Payment counts babies before GiveBabys runs, so it has to happen first.
            wallet.AddCoin(baby.babyCount * eachBabyPrice, true, true);
            baby.GiveBabys();
        }

        //do in CheckpointSuggest Manager
        CheckPointSuggest.current.GiveSuggest();

        //reset player move
        yield return resetPlayerControllDelay;
        //characterControllerOn
        playerMove.enabled = true;
    }

    //give environment set current level
    IEnumerator SetLevelData(LevelData desiredLevel)
    {
        //step 1 : stop Spawning graphicalObject
        StopCoroutine("SpawnGraphicalObject");
        if (currentLevel != null)
        {
            // Resets the old level's first-spawn flags so the next visit again uses the
            // first-instantiate delays.
            currentLevel.ResetFirstInstantiateBool();
        }


        //step 2: loop 
        currentLevel = desiredLevel;
        for (int i = 0; i < currentLevel.graphicalObjectAndSpawnDelay.Length; i++)
        {
            StartCoroutine("SpawnGraphicalObject", currentLevel.graphicalObjectAndSpawnDelay[i]);
        }

        //step 3
        yield return backGroundChangeDelay;
        if (currentLevel.BKG != null)
        {
            backGroundSpriteRenderer.sprite = currentLevel.BKG;
        }

    }

    IEnumerator SpawnGraphicalObject(GraphicalObjectAndSpawnDelay graphicalObjectAndDelay)
    {
        // Update may not have run yet, so the scale is computed here before it is used as a delay
        // factor.
        if (universalSpawnScale == 0)
        {
            CalculateUniversalDelayScale();
        }

        //step 1 : first Instantiate
        if (graphicalObjectAndDelay.firstInstantiate)
        {   //have delay
            if (graphicalObjectAndDelay.firstInstantiate && graphicalObjectAndDelay.firstInstantiateDelay != 0)
            {
                // Delays scale by 1/speed, so higher world speed spawns objects more often. At
                // speed 2, a 3s delay becomes 1.5s.
                yield return new WaitForSeconds(graphicalObjectAndDelay.firstInstantiateDelay * universalSpawnScale);
            }
            // dont have dealy
            else
            {
                yield return new WaitForSeconds(0);
            }
        }
        //not first delay
        else
        {
            float randomDelay;
            //chech if random or fixed 
            if (!graphicalObjectAndDelay.fixedDelay)
            {
                randomDelay = Random.Range(graphicalObjectAndDelay.delayMinMax.x, graphicalObjectAndDelay.delayMinMax.y);
            }
            else
            {
                randomDelay = graphicalObjectAndDelay.fixedDelayValue;
            }

            yield return new WaitForSeconds(universalSpawnScale * randomDelay);
        }

        //step 2: giv him object
        var graphicalObjectGiven = GraphicalObjetGiver();
        //give 1. image, 2. speed 3. platform out distiance
        graphicalObjectGiven.GetComponent<GraphicalObject>().SetData(graphicalObjectAndDelay.graphicalObjectData);
        //every graphical Object should be in Universal move Transform to tilt in  universal Tilt
        graphicalObjectGiven.transform.SetParent(universalMove.transform);


        //step 3:set firstInstantiate false
        graphicalObjectAndDelay.firstInstantiate = false;

        //step 4: just one time Or loop
        if (graphicalObjectAndDelay.onlyOnce)
        {
            yield break;
        }
        else
        {
            StartCoroutine("SpawnGraphicalObject", graphicalObjectAndDelay);
        }
    }

    GameObject GraphicalObjetGiver()
    {
        //if we had empty object use that 
        foreach (GameObject item in GraphicalObjectPool)
        {
            // Inactive objects in the pool are reused first. The pool only grows when every object
            // is active.
            if (!item.activeInHierarchy)
            {
                item.SetActive(true);
                return item;
            }
        }

        //if dont have crete new 
        var newGraphicalObject = Instantiate(graphicalObject);
        GraphicalObjectPool.Add(newGraphicalObject);
        return newGraphicalObject;
    }
    #endregion
    public void RainCoin()
    {
        StartCoroutine("CoinRain");
    }
    IEnumerator CoinRain()
    {
        float index = 0;
        float delay = 1; // give Delay
        int random = Random.Range(0, pattersList.Count);
        for (int i = 0; i < 30; i++)
        {
            // 30 coins, about one per scaled second. The curve is sampled at 0, 0.1 … 2.9 to give
            // each coin's Y at X = 10.
            yield return new WaitForSeconds(delay * universalSpawnScale);

            float coinY = pattersList[random].Evaluate(index);

            //one from pool move to 10 unit to rigth - random Y 
            UniversalPool.current.GiveMeObject(PooledObject.Coin).transform.position = new Vector2(10, coinY);

            index += .1f;
        }

    }

    void CalculateUniversalDelayScale()
    {
        // Speed 0 divides by zero here.
        universalSpawnScale = 1 / universalSpeed.speed;
    }
}
