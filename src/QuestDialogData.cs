using UnityEngine;

/// <summary>
/// The quest that an object's dialogue hands out: its title, what it asks for and what it gives.
/// </summary>
[CreateAssetMenu(fileName = "NewQuestDialogData", menuName = "Dialog/Quest Data")]
public class QuestDialogData : ScriptableObject
{
    public string questTitle;
    public string[] requirements;
    public string reward;

    public bool HasRequirements => requirements != null && requirements.Length > 0;
    public bool HasReward => !string.IsNullOrEmpty(reward);
}
