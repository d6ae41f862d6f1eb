// Stand-in for the engine's Input System package: the actions that the project reads, and
// InputSystem.Perform, with which the host plays the device.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.InputSystem
{
    public enum InputActionPhase
    {
        Disabled,
        Performed
    }

    public class InputAction
    {
        private readonly string name;
        private object value;

        public InputAction(string name)
        {
            this.name = name;
        }

        public event Action<CallbackContext> performed;

        public void Enable() => InputSystem.enabledActions.Add(this);

        public void Disable() => InputSystem.enabledActions.Remove(this);

        // A disabled action reads the default value.
        public T ReadValue<T>() where T : struct =>
            InputSystem.enabledActions.Contains(this) && value is T read ? read : default;

        internal void Perform(string actionName, object newValue)
        {
            if (actionName != name) return;
            value = newValue;
            performed?.Invoke(new CallbackContext { phase = InputActionPhase.Performed });
        }

        public struct CallbackContext
        {
            public InputActionPhase phase { get; internal set; }
        }
    }

    public static class InputSystem
    {
        internal static readonly HashSet<InputAction> enabledActions = new HashSet<InputAction>();

        // The device: sends a press or a stick value to every enabled action of that name.
        public static void Perform(string actionName, object value = null)
        {
            foreach (InputAction action in enabledActions.ToArray())
            {
                action.Perform(actionName, value);
            }
        }
    }
}
