/*
 * Keeps eight stage-name slots in memory and mirrors them to one PreviewLabs.PlayerPrefs key as a
 * comma-joined string. ReadName loads the slots, and WriteName cleans one name, stores it and
 * rewrites and flushes the whole string. DeleteData clears the slots and the key. The layout
 * matches EditStageDataIO, so slot i here names the stage in slot i there.
 */
using UnityEngine;

public class EditStageNameIO : MonoBehaviour
{
    private const string EDIT_STAGE_NAME_PREF_KEY = "editStageName";
    private string[] editStageNameArray = new string[8];
    
    
    public void ReadName()
    {
        string editStageNameString = PreviewLabs.PlayerPrefs.GetString(EDIT_STAGE_NAME_PREF_KEY);
        if( editStageNameString == null )
        {
            return;
        }
        
        ConvertToArray( editStageNameString, editStageNameArray );
    }
    
    public void WriteName(int index, string newName)
    {
        // 不要な文字削除
        char[] removeChars = new char[]{'\r', '\n', ':', ';', ','};
        // Comma is among the characters passed for removal, so when ConvertToArray splits on
        // commas a name such as "a,b" cannot turn into two slots.
        newName = StageEditorUtil.RemoveChars(newName, removeChars);
        
        // index must be 0 to 7; it is not checked before the array write.
        editStageNameArray[index] = newName;
        
        string editStageNameString = string.Join(",", editStageNameArray);
        
        PreviewLabs.PlayerPrefs.SetString( EDIT_STAGE_NAME_PREF_KEY, editStageNameString );
        PreviewLabs.PlayerPrefs.Flush();
    }
    
    public void DeleteData()
    {
        for(int i=0; i<editStageNameArray.Length; i++)
        {
            editStageNameArray[i] = string.Empty;
        }
        
        PreviewLabs.PlayerPrefs.DeleteKey(EDIT_STAGE_NAME_PREF_KEY);
        PreviewLabs.PlayerPrefs.Flush();
    }
    
    public string GetStageName(int index)
    {
        return editStageNameArray[index];
    }
    
    private void ConvertToArray( string editStageNameString, string[] editStageNameArray )
    {
        string[] copyArray = editStageNameString.Split(',');
        // Only as many slots as the split produced are overwritten; the rest keep their previous
        // names.
        for(int i=0; i<copyArray.Length; i++)
        {
            editStageNameArray[i] = copyArray[i];
        }
    }
    
}
