/*
 * Wraps the generated input actions in a single scene-wide instance that reads movement and turns
 * the Pause and Interact actions into static events. It also lets other code switch the Player and
 * UI action maps on or off.
 */
using System;
using UnityEngine;
using UnityEngine.InputSystem;

public class GameInput : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake, and cleared again only when that same instance is
    /// destroyed.
    /// </summary>
    public static GameInput Instance { get; private set; }

    private PlayerInputActions playerInputActions;

    public static event Action OnPausePressed;
    public static event Action OnInteractPressed;

    private void Awake()
    {
        // A later duplicate destroys itself before creating any actions, so its own
        // playerInputActions stays null.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        // Order matters: the actions must exist before callbacks attach, and both maps start
        // enabled.
        playerInputActions = new PlayerInputActions();
        SetupCallbacks();
        EnableUIInput();
        EnablePlayerInput();
    }

    private void OnDestroy()
    {
        // Handlers are detached before the actions are disabled and disposed.
        CleanupCallbacks();
        playerInputActions?.Disable();
        playerInputActions?.Dispose();
        if (Instance == this)
        {
            Instance = null;
        }
    }

    /// <summary>
    /// Caps the stick or keys vector at length 1 while keeping smaller values, so (1,1) with length
    /// 1.414 becomes (0.707,0.707) and (0.5,0) is returned unchanged.
    /// </summary>
    public Vector2 GetMovementVector()
    {
        Vector2 inputVector = playerInputActions.Player.Move.ReadValue<Vector2>();
        if (inputVector.magnitude > 1f)
        {
            inputVector = inputVector.normalized;
        }
        return inputVector;
    }

    public void EnablePlayerInput() => playerInputActions.Player.Enable();
    public void DisablePlayerInput() => playerInputActions.Player.Disable();

    public void EnableUIInput() => playerInputActions.UI.Enable();
    public void DisableUIInput() => playerInputActions.UI.Disable();

    /// <summary>
    /// Disables every map, including UI, so Pause no longer fires until a map is enabled again.
    /// </summary>
    public void DisableAllInput() => playerInputActions.Disable();

    private void SetupCallbacks()
    {
        playerInputActions.UI.Pause.performed += OnPausePerformed;
        playerInputActions.Player.Interact.performed += OnInteractPerformed;
    }

    private void CleanupCallbacks()
    {
        // Covers the destroyed duplicate, whose actions were never created.
        if (playerInputActions == null) return;
        playerInputActions.UI.Pause.performed -= OnPausePerformed;
        playerInputActions.Player.Interact.performed -= OnInteractPerformed;
    }

    private void OnPausePerformed(InputAction.CallbackContext context)
    {
        // The static events are raised only in the Performed phase.
        if (context.phase == InputActionPhase.Performed)
        {
            OnPausePressed?.Invoke();
        }
    }

    private void OnInventoryPerformed(InputAction.CallbackContext context)
    {
    }

    private void OnInteractPerformed(InputAction.CallbackContext context)
    {
        if (context.phase == InputActionPhase.Performed)
        {
            OnInteractPressed?.Invoke();
            Debug.Log("interact");
        }
    }
}
