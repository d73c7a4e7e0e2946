using System;
using UnityEngine;

public class GameFlow : MonoBehaviour
{
    public static GameFlow current;
    //Current State That Game is In 
    public GameState currentState { get; private set; }
    public Action OnBossDeath;

    [SerializeField] private bool LogStateChanges = true;


    private void Awake()
    {
        // Unlike the other singletons, a later instance overwrites current instead of destroying
        // itself.
        current = this;
        currentState = GameState.EnemyAttacking;
    }

    // the main reason is to log who is calling and for debbuging, Inspector
    public void ChangeGameState(MonoBehaviour script, GameState desiredState)
    {
        if (LogStateChanges)
        {
            Debug.Log(script.name + " Changed State to " + desiredState.ToString());
        }
        currentState = desiredState;

        // OnBossDeath fires on each change into BossDeath, including a repeated one.
        if (desiredState == GameState.BossDeath) OnBossDeath?.Invoke();
    }
}
