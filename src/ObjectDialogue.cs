/*
 * Editor asset bundling an object's display name, voice sound, root dialog node and optional quest
 * data with text-display timings.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "NewObjectDialogue", menuName = "Dialog/ObjectDialogue")]
public class ObjectDialogue : ScriptableObject
{
    [Header("Основная информация")]
    public string ObjectName;
    
    [Header("Звуки")]
    public AudioClip voiceSound;
    
    [Header("Диалоги")]
    public DialogRemark dialogRoot;
    
    [Header("Данные квеста (опционально)")]
    public QuestDialogData questData;
    
    /// <summary>
    /// A quest counts only when data is assigned and has a non-empty title.
    /// </summary>
    public bool HasQuest => questData != null && !string.IsNullOrEmpty(questData.questTitle);
    public string QuestTitle => HasQuest ? questData.questTitle : "";
    /// <summary>
    /// Requirement and reward flags are gated by HasQuest, so data without a title reports neither.
    /// </summary>
    public bool HasQuestRequirements => HasQuest && questData.HasRequirements;
    public bool HasQuestReward => HasQuest && questData.HasReward;
    
    [Header("Настройки отображения")]
    public float autoProgressDelay = 1.5f;
    public float typingSpeed = 0.05f;
    public float voicePitch = 1f;
}
