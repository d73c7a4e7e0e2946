/*
 * Holds the player in place against an obstacle. OnStuckEvent turns off Boundary and turns on
 * StaticObjectMovmentAndDisable, OnUnStuckEvent reverses both, and each Update clears horizontal
 * input while the player is stuck. The isStuck flag makes repeated invocations of either event do
 * nothing.
 */
using System;
using UnityEngine;

public class PlayerObstacleStuck : MonoBehaviour
{
    [Header("Components")]
    private StaticObjectMovmentAndDisable staticObjectMovment;
    private InputReader inputReader;
    private Boundary boundry;

    [Header("Events")]
    public Action OnStuckEvent;
    public Action OnUnStuckEvent;

    [Header("Variable")]
    bool isStuck = false;
    private void Awake()
    {
        inputReader = GetComponent<InputReader>();
        boundry = FindObjectOfType<Boundary>();
        staticObjectMovment = GetComponent<StaticObjectMovmentAndDisable>();

        // Starts off so the player moves normally until the first stuck event.
        staticObjectMovment.enabled = false;
    }
    private void OnEnable()
    {
        OnStuckEvent += OnStuck;
        OnUnStuckEvent += OnUnStuck;
    }
    private void OnDisable()
    {
        OnStuckEvent -= OnStuck;
        OnUnStuckEvent -= OnUnStuck;
    }

    private void OnStuck()
    {
        if (isStuck)
        {
            return;
        }
        boundry.enabled = false;
        isStuck = true;
        staticObjectMovment.enabled = true;
    }
    private void OnUnStuck()
    {
        if (!isStuck)
        {
            return;
        }
        boundry.enabled = true;
        isStuck = false;
        staticObjectMovment.enabled = false;
    }
    private void Update()
    {
        PreventMoviengForward();
    }

    private void PreventMoviengForward()
    {
        if (isStuck)
        {
            // Only x is cleared, so vertical input still works while stuck.
            inputReader.moveInput = new Vector2(0, inputReader.moveInput.y);
        }
    }
}
