// The engine's part: loads the scene's objects, then sends each line of input to the device.
using System;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

SceneManager.LoadScene("Main");
new GameObject().AddComponent<GameInput>();
new GameObject().AddComponent<GameStateManager>();

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (line.StartsWith("move"))
    {
        InputSystem.Perform("Move", new Vector2(float.Parse(words[1]), float.Parse(words[2])));
        Debug.Log(GameInput.Instance.GetMovementVector());
    }
    else if (line == "interact" || line == "pause")
    {
        InputSystem.Perform(char.ToUpper(line[0]) + line.Substring(1));
    }
}
