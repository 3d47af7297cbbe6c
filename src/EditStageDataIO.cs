/*
 * Keeps eight stage-data slots in memory and mirrors them to one PreviewLabs.PlayerPrefs key as a
 * single comma-joined string. ReadData fills the slots from storage, and WriteData replaces one
 * slot and then rewrites and flushes the whole string. DeleteData empties the slots and removes
 * the key. ReadData must run before GetStageData for stored slots to be visible.
 */
using UnityEngine;

public class EditStageDataIO : MonoBehaviour
{
    private const string EDIT_STAGE_DATA_PREF_KEY = "editStageData";
    /// <summary>
    /// Slots are null until filled; string.Join writes a null slot as empty text, so an unwritten
    /// slot reads back as an empty string after a reload.
    /// </summary>
    private string[] editStageDataArray = new string[8];
    
    
    public void ReadData()
    {
        string editStageDataString = PreviewLabs.PlayerPrefs.GetString(EDIT_STAGE_DATA_PREF_KEY);
        // When the lookup gives null, the slots keep whatever values they already hold.
        if( editStageDataString == null )
        {
            return;
        }
        
        ConvertToArray( editStageDataString, editStageDataArray );
    }
    
    public void WriteData(int index, string newData)
    {
        // index is not range-checked, so it must be 0 to 7 or the array access throws.
        editStageDataArray[index] = newData;
        
        string editStageDataString = string.Join(",", editStageDataArray);
        
        PreviewLabs.PlayerPrefs.SetString( EDIT_STAGE_DATA_PREF_KEY, editStageDataString );
        PreviewLabs.PlayerPrefs.Flush();
    }
    
    public void DeleteData()
    {
        for(int i=0; i<editStageDataArray.Length; i++)
        {
            editStageDataArray[i] = string.Empty;
        }
        
        PreviewLabs.PlayerPrefs.DeleteKey(EDIT_STAGE_DATA_PREF_KEY);
        PreviewLabs.PlayerPrefs.Flush();
    }
    
    public string GetStageData(int index)
    {
        return editStageDataArray[index];
    }
    
    private void ConvertToArray( string editStageDataString, string[] editStageDataArray )
    {
        string[] copyArray = editStageDataString.Split(',');
        // Fields map to slots by position, and slots past the last field keep their earlier
        // values.
        for(int i=0; i<copyArray.Length; i++)
        {
            editStageDataArray[i] = copyArray[i];
        }
    }
    
}
