/*
 * Rebuilds stage parts under StageRoot from text made of JSON entries separated by "<>", the
 * layout SaveEditStage builds before compression. Init must run first to find StageRoot. Load
 * splits the text, and AddInstance reads each entry's name and picks a DTO type by name.
 * CreateInstance then deserializes the entry, instantiates the prefab the DTO names, applies the
 * DTO to it and turns components on or off according to the flag Load stored. DestroyStageObject
 * removes StageRoot's children.
 */
using UnityEngine;

public class LoadEditStage : MonoBehaviour
{
    /// <summary>
    /// Must match the separator SaveEditStage appends after each entry.
    /// </summary>
    private const string SEPARATOR = "<>";
    
    private GameObject stageRoot;
    /// <summary>
    /// Stored by Load before the loop because every CreateInstance call in that load reads it.
    /// </summary>
    private bool isComponentEnable;
    
    /// <summary>
    /// 初期化
    /// </summary>
    public void Init()
    {
        stageRoot = GameObject.Find("/StageEditor/StageRoot");
    }
    
    
    /// <summary>
    /// 読込
    /// </summary>
    public void Load(string jsonTextList, bool isComponentEnable)
    {
        this.isComponentEnable = isComponentEnable;
        
        try{
            // RemoveEmptyEntries drops the empty tail after the last separator and the empty
            // entries of unknown parts; for example "{a}<>{b}<><>" yields two entries.
            string[] jsonList = jsonTextList.Split(new string[]{SEPARATOR}, System.StringSplitOptions.RemoveEmptyEntries);
            foreach(string jsonText in jsonList)
            {
                AddInstance(jsonText);
            }
        }catch(System.Exception e){
            // One try wraps the whole loop, so a failing entry stops the remaining ones while
            // parts already created stay in the scene.
            Logger.LogWarning( e.Message );
        }
    }
    
    /// <summary>
    /// インスタンスの追加
    /// </summary>
    private void AddInstance(string jsonText)
    {
        // The floor, obstacle, item and goal tests are separate if-chains, so a name is checked
        // once per group. The Equals tests for Floor, Wall and Torch let longer names such as
        // TorchHorizontal reach their own branches.
        string name = GetNameFromJson(jsonText);
        // 床系
        if(name.Equals("Floor"))
        {
            CreateInstance<Base_Dto>( jsonText );
        }
        else if(name.StartsWith("Floor_block_01"))
        {
            CreateInstance<Base_Dto>( jsonText );
        }
        else if(name.StartsWith("Floor_block_02"))
        {
            CreateInstance<Base_Dto>( jsonText );
        }
        else if(name.StartsWith("Floor_Stone"))
        {
            CreateInstance<Base_Dto>( jsonText );
        }
        else if(name.StartsWith("Floor_Stop"))
        {
            CreateInstance<Base_Dto>( jsonText );
        }
        else if(name.StartsWith("InvisibleFloor"))
        {
            CreateInstance<InvisibleFloor_Dto>( jsonText );
        }
        else if(name.StartsWith("MoveFloorVertical"))
        {
            // MoveFloorVertical is read with the BatVertical DTO type, the same type SaveEditStage
            // writes it with.
            CreateInstance<BatVertical_Dto>( jsonText );
        }
        else if(name.Equals("Wall"))
        {
            CreateInstance<Base_Dto>( jsonText );
        }
        else if(name.StartsWith("Wall_Brick"))
        {
            CreateInstance<Base_Dto>( jsonText );
        }
        
        // 障害物系
        if(name.StartsWith("BatHorizontal"))
        {
            CreateInstance<BatHorizontal_Dto>( jsonText );
        }
        else if(name.StartsWith("BatVertical"))
        {
            CreateInstance<BatVertical_Dto>( jsonText );
        }
        else if(name.StartsWith("Prickle"))
        {
            CreateInstance<Base_Dto>( jsonText );
        }
        else if(name.StartsWith("Pumpkin"))
        {
            CreateInstance<Pumpkin_Dto>( jsonText );
        }
        else if(name.Equals("Torch"))
        {
            CreateInstance<Torch_Dto>( jsonText );
        }
        else if(name.StartsWith("TorchHorizontal"))
        {
            CreateInstance<TorchHorizontal_Dto>( jsonText );
        }
        else if(name.StartsWith("TorchRotator"))
        {
            CreateInstance<TorchRotator_Dto>( jsonText );
        }
        
        // アイテム系
        if(name.StartsWith("Bouncing"))
        {
            CreateInstance<Bouncing_Dto>( jsonText );
        }
        else if(name.StartsWith("Clock"))
        {
            CreateInstance<ClockAccelerator_Dto>( jsonText );
        }
        else if(name.StartsWith("Coin"))
        {
            CreateInstance<Base_Dto>( jsonText );
        }
        else if(name.StartsWith("Cyclone"))
        {
            CreateInstance<Cyclone_Dto>( jsonText );
        }
        else if(name.StartsWith("Roller"))
        {
            CreateInstance<Roller_Dto>( jsonText );
        }
        
        // ゴール
        if(name.StartsWith("Goal"))
        {
            CreateInstance<Base_Dto>( jsonText );
        }
    }
    
    private string GetNameFromJson(string jsonText)
    {
        LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(jsonText);
        string name;
        try{
            // A top-level name is used when present; if that lookup throws, the name is read from
            // a nested base_Dto object instead.
            name = jsonData["name"].ToString();
        }catch(System.Exception e){
            var message = e.Message;
            Logger.Log( message );
            name = jsonData["base_Dto"]["name"].ToString();
        }
        return name;
    }
    
    private void CreateInstance<TYPE>(string jsonText) where TYPE : Base_Dto_Interface
    {
        // Goes through the project JsonMapper, so the float and long converters from its static
        // constructor apply.
        TYPE dto = JsonMapper.ToObject<TYPE>( jsonText );
        string name = dto.GetName();
        // The prefab path is built from the DTO's name; for example "Floor_Stone" loads
        // "Stage/PrefabPart/Floor_Stone". Saved names must therefore be the exact part names
        // SaveEditStage writes.
        GameObject instance = StageEditorUtil.CreateInstance("Stage/PrefabPart/" + name, stageRoot);
        
        // fromDTO
        dto.SetToObject( instance );
        
        // 再生時はコンポーネントを有効にする、停止時は無効にする
        if( isComponentEnable )
        {
            ComponentEnabler.EnableComponentByType( instance );
        }
        else
        {
            ComponentDisabler.DisableComponentByType( instance );
        }
    }
    
    
    /// <summary>
    /// Destroy the Instance.
    /// </summary>
    public void DestroyStageObject()
    {
        // The count is taken once. Destroy takes effect at the end of the frame, so the children
        // keep their indices during the loop and GetChild(i) reaches each one.
        int count = stageRoot.transform.childCount;
        for(int i=0; i<count; i++)
        {
            Transform stageObject = stageRoot.transform.GetChild(i);
            Destroy( stageObject.gameObject );
        }
    }
    
}
