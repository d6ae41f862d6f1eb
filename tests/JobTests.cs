/*
 * Tests that drive the two managers through the input stub and check what their handlers write to
 * the console. The constructor sends Console output into a StringWriter, then loads GameInput and
 * GameStateManager, each on its own GameObject. Press sends actions and returns the whole log, so
 * what a test checks is everything written since it began. Dispose destroys every loaded object
 * and restores the real console output, so the next test starts with fresh managers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using Xunit;

// Each test loads both managers as a scene would and destroys all it loaded: they are static.
public class JobTests : IDisposable
{
    private readonly List<GameObject> loaded = new List<GameObject>();
    private readonly StringWriter log = new StringWriter();
    private readonly TextWriter stdout = Console.Out;

    public JobTests()
    {
        Console.SetOut(log);
        Load<GameInput>();
        Load<GameStateManager>();
    }

    public void Dispose()
    {
        // Destroying sends OnDestroy to each component, and the first test shows that this clears
        // the static Instance, so the next test's constructor loads managers that become the
        // instances.
        loaded.ForEach(UnityEngine.Object.Destroy);
        Console.SetOut(stdout);
    }

    private T Load<T>() where T : MonoBehaviour, new()
    {
        loaded.Add(new GameObject());
        return loaded[^1].AddComponent<T>();
    }

    private string Press(params string[] actions)
    {
        foreach (string action in actions) InputSystem.Perform(action);
        // The log is never cleared, so each call returns all output so far; for example "event",
        // then "interact", each on its own line, comes back as "event interact ".
        return log.ToString().Replace(Environment.NewLine, " ");
    }

    [Fact]
    public void SceneStartKeepsOneOfEachManager()
    {
        GameInput input = GameInput.Instance;
        GameStateManager state = GameStateManager.Instance;
        // A second copy of either manager ends up with a destroyed GameObject, which compares
        // equal to null, while Instance keeps the first copy.
        Assert.True(Load<GameInput>().gameObject == null && Load<GameStateManager>().gameObject == null);
        Assert.True(input != null && state != null);
        Assert.Same(input, GameInput.Instance);
        Assert.Same(state, GameStateManager.Instance);

        UnityEngine.Object.Destroy(input.gameObject);
        // Once the instance's object is destroyed, Instance reads null, and the next copy loaded
        // takes its place.
        Assert.Null(GameInput.Instance);
        Assert.Same(Load<GameInput>(), GameInput.Instance);
        UnityEngine.Object.Destroy(state.gameObject);
        Assert.Same(Load<GameStateManager>(), GameStateManager.Instance);
    }

    [Fact]
    public void MoveIsCappedAtLengthOne()
    {
        InputSystem.Perform("Move", new Vector2(1f, 1f));
        // (1, 1) has length about 1.414, so scaling it to length 1 gives 0.7071 on each axis,
        // which prints as (0.71, 0.71); (0.3, 0.4) has length 0.5 and comes back unchanged.
        Assert.Equal("(0.71, 0.71)", GameInput.Instance.GetMovementVector().ToString());
        InputSystem.Perform("Move", new Vector2(0.3f, 0.4f));
        Assert.Equal(new Vector2(0.3f, 0.4f), GameInput.Instance.GetMovementVector());
        GameInput.Instance.DisablePlayerInput();
        // With the Player map off, the stub's ReadValue returns the default zero vector.
        Assert.Equal(new Vector2(0f, 0f), GameInput.Instance.GetMovementVector());
    }

    [Fact]
    public void InteractAnswersOnlyWhilePlayerMapIsOn()
    {
        Action logEvent = () => Console.WriteLine("event");
        GameInput.OnInteractPressed += logEvent;
        Press("Interact", "Pause", "Interact", "Pause", "Interact");
        GameInput.Instance.DisablePlayerInput();
        string logged = Press("Interact");
        GameInput.OnInteractPressed -= logEvent;
        // In order: Interact gives "event interact", the first Pause gives "Paused", Interact
        // while paused gives nothing, the second Pause gives "Playing", the next Interact gives
        // "event interact", and Interact with the Player map disabled gives nothing.
        Assert.Equal("event interact Paused Playing event interact ", logged);
    }

    [Fact]
    public void PauseTogglesTheGameState()
    {
        Action<GameState> changed = newState => Console.WriteLine("changed " + newState);
        Action paused = () => Console.WriteLine("OnGamePaused");
        Action resumed = () => Console.WriteLine("OnGameResumed");
        GameStateManager.OnGameStateChanged += changed;
        GameStateManager.OnGamePaused += paused;
        GameStateManager.OnGameResumed += resumed;
        GameStateManager state = GameStateManager.Instance;

        Press("Pause");
        Assert.False(state.IsGameplayActive() || Time.timeScale == 1f);
        state.SetState(GameState.Paused);
        Press("Pause");
        Assert.True(state.IsGameplayActive() && Time.timeScale == 1f);
        state.SetState(GameState.Paused);
        state.ReturnToPlaying();
        // With no actions, Press only reads the log, which must hold the pause-and-resume cycle
        // twice: once from Pause presses and once from SetState and ReturnToPlaying.
        string logged = Press();

        GameStateManager.OnGameStateChanged -= changed;
        GameStateManager.OnGamePaused -= paused;
        GameStateManager.OnGameResumed -= resumed;
        string cycle = "OnGamePaused changed Paused Paused OnGameResumed changed Playing Playing ";
        Assert.Equal(cycle + cycle, logged);
    }

    [Fact]
    public void InputMapsTurnOnAndOff()
    {
        GameInput input = GameInput.Instance;
        input.DisableUIInput();
        Press("Pause");
        input.EnableUIInput();
        input.DisableAllInput();
        // The log is cumulative, so this empty result also shows that the Pause sent while the UI
        // map was off wrote nothing.
        Assert.Equal("", Press("Pause", "Interact"));
        input.EnablePlayerInput();
        input.EnableUIInput();
        Assert.Equal("interact Paused ", Press("Interact", "Pause"));
    }

    [Fact]
    public void DialogueTreeCarriesItsQuestSummary()
    {
        var dialogue = ScriptableObject.CreateInstance<ObjectDialogue>();
        Assert.False(dialogue.HasQuest);

        var quest = ScriptableObject.CreateInstance<QuestDialogData>();
        quest.requirements = new[] { "key" };
        dialogue.questData = quest;
        // Requirements alone are not enough: while the title is unset, HasQuest and
        // HasQuestRequirements are false and QuestTitle is "".
        Assert.False(dialogue.HasQuest || dialogue.HasQuestRequirements);
        Assert.Equal("", dialogue.QuestTitle);

        quest.questTitle = "Lost key";
        Assert.True(dialogue.HasQuest && dialogue.HasQuestRequirements && !dialogue.HasQuestReward);
        Assert.Equal("Lost key", dialogue.QuestTitle);
        quest.requirements = new string[0];
        quest.reward = "coin";
        // An empty requirements array counts as having none.
        Assert.True(dialogue.HasQuestReward && !dialogue.HasQuestRequirements);
    }

    [Fact]
    public void UniqueIdIsSceneNameAndPosition()
    {
        SceneManager.LoadScene("Forest");
        var chest = new GameObject();
        chest.transform.position = new Vector3 { x = 1.5f, y = -2f };
        // The ID joins the scene name, x and y with underscores; z is left at 0 and does not
        // appear.
        Assert.Equal("Forest_1.5_-2", GlobalHelper.GenerateUniqueID(chest));
    }
}
