/*
 * Counts play time and a distance figure from scaled deltaTime. In Start it finds the Text
 * components under UIManager's timer and distance objects, and it writes both values to them each
 * frame.
 */
using UnityEngine;

using UnityEngine.UI;

public class TimerAndDistance : MonoBehaviour
{
    public static TimerAndDistance currnet;

    [Header("Timer")]

    public float elapsedTime;
    private Text timerText;

    [Header("Distance Meter")]

    public float elapsedDistance;
    [SerializeField] private float distanceTimer;
    private float secondToMeter = 0.2f; //every second = x meter
    private Text distanceMeterText;

    private void Awake()
    {
        if (currnet != null && currnet != this)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            currnet = this;
        }
    }
    private void Start()
    {
        distanceMeterText = UIManager.current.distanceMeter.GetComponentInChildren<Text>();
        timerText = UIManager.current.timer.GetComponentInChildren<Text>();
    }
    private void Update()
    {
        Timer();
        DistanceMeter();
    }
    void DistanceMeter()
    {
        distanceTimer += Time.deltaTime;

        // The text is written before the increment below, so it shows the value from the previous
        // step.
        distanceMeterText.text = "Distance : " + elapsedDistance.ToString("F0") + " m/s";

        // Distance rises by one each time 0.2 s of game time builds up, which is about five per
        // second.
        if (distanceTimer >= secondToMeter)
        {
            distanceTimer = 0;
            elapsedDistance++;
        }
    }

    void Timer()
    {
        elapsedTime += Time.deltaTime;

        timerText.text = "Timer : " + elapsedTime.ToString("F1");
    }
}
