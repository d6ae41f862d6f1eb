/*
 * Editor-creatable asset pairing one choice's text with the dialog node it leads to, plus optional
 * quest fields.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "NewDialogRemarkChoice", menuName = "Dialog/Remark Choice")]
public class DialogRemarkChoice : ScriptableObject
{
    public string choice;
    public DialogRemark nextNode;
    
    public bool givesQuest = false;
    public string questId = "";
}
