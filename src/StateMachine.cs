/*
 * Tracks the poker round as an index into a fixed, ordered array of state names. It starts at the
 * scene-load delay and advances one step per incrementState, wrapping from redeemHand back to
 * sceneLoadDelay.
 */
using System;
using UnityEngine;


public class StateMachine
{
    #region basic machine states
    
    public static string SceneLoadDelay
    {
        get { return "sceneLoadDelay"; }
    }
    
    public static string SetFreshHand
    {
        get { return "setFreshHand"; }
    }

    public static string AwaitingBet
    {
        get { return "awaitingBet"; }
    }

    public static string ChargeCredits
    {
        get { return "chargeCredits"; }
    }
    
    public static string GenerateHand
    {
        get { return "generateHand"; }
    }

    public static string AwaitingHolds
    {
        get { return "awaitingHolds"; }
    }

    public static string GenerateDraw
    {
        get { return "generateDraw"; }
    }

    public static string RedeemHand
    {
        get { return "redeemHand"; }
    }
    
    /// <summary>
    /// Array order defines the step sequence; reordering it changes where incrementState moves.
    /// </summary>
    private static string[] _states =
    {  SceneLoadDelay, SetFreshHand
     , AwaitingBet   , ChargeCredits
     , GenerateHand  
     , AwaitingHolds , GenerateDraw
     , RedeemHand
    };
    public static string[] States {
        get { return _states; }
    }
    
    #endregion
    
    private int _currentStateIndex;
    
    public string currentState {
        get {
            return States[_currentStateIndex];
        }
        set {
            // An unknown name stores -1 from Array.IndexOf; reading currentState then throws,
            // while incrementState moves to index 0.
            _currentStateIndex = Array.IndexOf(States, value);
        }
    }

    public void incrementState()
    {
        // The modulo wraps the last state, index 7, back to 0.
        _currentStateIndex = (_currentStateIndex + 1) % States.Length;
    }


    /// <summary>
    /// Initializes a new instance of the <see cref="StateMachine"/> class.
    /// </summary>
    public StateMachine()
    {
        currentState = SceneLoadDelay;
    }
}
