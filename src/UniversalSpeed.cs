/*
 * Holds the global scroll speed and an enemy speed multiplier, which other objects read through
 * current. Update raises speed by 0.01 per second of game time until it reaches 15, and SetSpeed
 * overwrites it directly. SlowEnemiesDown halves the enemy multiplier for 20 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UniversalSpeed : MonoBehaviour
{
    public static UniversalSpeed current;
    public float speed=2f;

    //Increments
    [Header("Increase rate")]
    private float increasePercent = 0.15f;
    private float speedincreaseDuration = 60f;
    private float increaseValue;
    private float maxSpeed=15f;

    private void Awake()
    {
        current = this;
    }

    private void Update()
    {
        // Example: starting from 2, speed takes 1300 seconds of game time to climb to the cap of
        // 15.
        if (speed >= maxSpeed) return;

        speed += 0.01f*Time.deltaTime;
    }

    public void SetSpeed(float speed) 
    {
        this.speed = speed;
    }

    /// <summary>
    /// Lerps speed from its starting value to that value plus increaseValue over
    /// speedincreaseDuration seconds. It then starts itself again until speed reaches maxSpeed.
    /// </summary>
    IEnumerator IncreaseSpeed()
    {
        float currentSpeed = speed;
        float goalSpeed = currentSpeed + increaseValue;

        float elapsedTime = 0f;
        while (elapsedTime <= speedincreaseDuration)
        {
            speed = Mathf.Lerp(currentSpeed,goalSpeed, elapsedTime / speedincreaseDuration);
            elapsedTime += Time.deltaTime;
            yield return null;
        }
        speed = goalSpeed;

        if (speed >= maxSpeed)
        {
            yield break;
        }

        StartCoroutine(nameof(IncreaseSpeed));
    }

    //SpeedUp
    [field: SerializeField] public float uinversalEnemySpeed { get; private set; } = 1f;
    private float enemySlowDownDuration = 20f;
    public void SlowEnemiesDown()
    {
        StopCoroutine(nameof(SlowEnemiesDownRoutine));
        StartCoroutine(nameof(SlowEnemiesDownRoutine));
    }

    IEnumerator SlowEnemiesDownRoutine()
    {
        // Slow-downs do not stack; a later one stops the earlier routine, so the full duration
        // counts from the latest.
        uinversalEnemySpeed = 0.5f;
        yield return new WaitForSeconds(enemySlowDownDuration);
        uinversalEnemySpeed = 1f;
    }
}
