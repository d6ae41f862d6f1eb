/*
 * Keeps a single game state, Playing or Paused, and toggles it each time GameInput raises its
 * pause event. Every change passes through SetState, which sets the time scale, toggles the Player
 * input map and raises events. It relies on GameInput.Instance already existing when the state
 * changes.
 */
using System;
using UnityEngine;

public enum GameState
{
    Playing,
    Paused
}

public class GameStateManager : MonoBehaviour
{
    public static GameStateManager Instance { get; private set; }

    public static event Action<GameState> OnGameStateChanged;
    public static event Action OnGamePaused;
    public static event Action OnGameResumed;

    /// <summary>
    /// With no initializer this starts as Playing, the enum's default value.
    /// </summary>
    public GameState CurrentState { get; private set; }

    private void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        SetupInputCallbacks();
    }

    private void SetupInputCallbacks()
    {
        GameInput.OnPausePressed += HandlePauseInput;
    }

    private void OnDestroy()
    {
        GameInput.OnPausePressed -= HandlePauseInput;
    }

    /// <summary>
    /// Any other state value is ignored, so only these two are toggled.
    /// </summary>
    private void HandlePauseInput()
    {
        if (CurrentState == GameState.Playing)
        {
            SetState(GameState.Paused);
        }
        else if (CurrentState == GameState.Paused)
        {
            SetState(GameState.Playing);
        }
    }

    public void SetState(GameState newState)
    {
        // Repeating the current state does nothing, which avoids raising events twice.
        if (CurrentState == newState) return;

        CurrentState = newState;
        // Effects run before OnGameStateChanged, so listeners already see the new time scale.
        ApplyStateEffects(newState);
        OnGameStateChanged?.Invoke(newState);
        Debug.Log(CurrentState.ToString());
    }

    private void ApplyStateEffects(GameState newState)
    {
        if (newState == GameState.Playing)
        {
            Time.timeScale = 1f;
            GameInput.Instance.EnablePlayerInput();
            OnGameResumed?.Invoke();
        }
        else
        {
            Time.timeScale = 0f;
            // Only the Player map is disabled, and Pause lives in the UI map, so pressing it again
            // still resumes.
            GameInput.Instance.DisablePlayerInput();
            OnGamePaused?.Invoke();
        }
    }

    public bool IsGameplayActive() => CurrentState == GameState.Playing;

    public void ReturnToPlaying()
    {
        SetState(GameState.Playing);
    }
}
