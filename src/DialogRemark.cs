/*
 * Editor-creatable asset for one dialog node, linking its text lines to a following node, choice
 * assets and minigame fields.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "NewDialogRemark", menuName = "Dialog/Remark")]
public class DialogRemark : ScriptableObject
{
    public string[] lines;
    public DialogRemark nextNode;
    public DialogRemarkChoice[] choices;
    
    public bool triggerMinigameAfterThis = false;
    public DialogRemark dialogAfterMinigame;
}
