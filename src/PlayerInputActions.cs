using System;
using UnityEngine.InputSystem;

/// <summary>
/// The project's input actions in the shape the engine generates from its actions asset: a Player
/// map with Move and Interact, and a UI map with Pause.
/// </summary>
public class PlayerInputActions : IDisposable
{
    public PlayerActions Player { get; } = new PlayerActions();
    public UIActions UI { get; } = new UIActions();

    public void Disable()
    {
        Player.Disable();
        UI.Disable();
    }

    /// <summary>
    /// Disabled actions are released from the device, and nothing else holds them.
    /// </summary>
    public void Dispose() => Disable();

    public class PlayerActions
    {
        public InputAction Move { get; } = new InputAction("Move");
        public InputAction Interact { get; } = new InputAction("Interact");

        public void Enable()
        {
            Move.Enable();
            Interact.Enable();
        }

        public void Disable()
        {
            Move.Disable();
            Interact.Disable();
        }
    }

    public class UIActions
    {
        public InputAction Pause { get; } = new InputAction("Pause");

        public void Enable() => Pause.Enable();
        public void Disable() => Pause.Disable();
    }
}
