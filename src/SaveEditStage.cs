/*
 * Turns each direct child of StageRoot into a JSON entry, joins the entries with "<>" separators,
 * and returns the result compressed and Base64-encoded by CompressText. AddJsonText picks a DTO
 * type and a fixed part name from the child's name. AddJson then has the DTO read the child's
 * state and serializes it with the project JsonMapper. The uncompressed text is what
 * LoadEditStage.Load splits, so the type choices and names here must match
 * LoadEditStage.AddInstance.
 */
using UnityEngine;
using System.Text;


public class SaveEditStage : MonoBehaviour
{
    
    /// <summary>
    /// Text、圧縮、Baseted64済み文字列 を取得する
    /// </summary>
    public string GetCompressedBase64Text()
    {
        // The root is looked up on every call; if it is absent, Find gives null and the transform
        // access throws.
        GameObject stageRoot = GameObject.Find("/StageEditor/StageRoot");
        
        StringBuilder sb = new StringBuilder();
        
        // A separator follows every child, even one AddJsonText writes nothing for. For example,
        // two parts and an unknown child give "{..}<>{..}<><>", and the loader drops the empty
        // entry.
        foreach(Transform instance in stageRoot.transform)
        {
            // json
            AddJsonText(sb, instance.gameObject);
            
            // separator
            sb.Append("<>");
        }
        
        string text = sb.ToString();
        // Compression runs once on the whole joined text, after every child has been written.
        string compressedBase64Text = CompressText.GetCompressedBase64String( text );
        
        return compressedBase64Text;
    }
    
    /// <summary>
    /// JsonTextを追加する
    /// </summary>
    private void AddJsonText(StringBuilder sb, GameObject instance)
    {
        // 床系
        if(instance.name.Equals("Floor"))
        {
            // Floor and Wall use Equals, so names with any suffix fall through to the later
            // StartsWith branches.
            AddJson(new Base_Dto(), "Floor", instance, sb);
        }
        else if(instance.name.StartsWith("Floor_block_01"))
        {
            // The fixed name is stored, not the instance name, so a child called
            // "Floor_block_01(Clone)" is saved as "Floor_block_01" and maps back to its prefab
            // path on load.
            AddJson(new Base_Dto(), "Floor_block_01", instance, sb);
        }
        else if(instance.name.StartsWith("Floor_block_02"))
        {
            AddJson(new Base_Dto(), "Floor_block_02", instance, sb);
        }
        else if(instance.name.StartsWith("Floor_Stone"))
        {
            AddJson(new Base_Dto(), "Floor_Stone", instance, sb);
        }
        else if(instance.name.StartsWith("Floor_Stop"))
        {
            AddJson(new Base_Dto(), "Floor_Stop", instance, sb);
        }
        else if(instance.name.StartsWith("InvisibleFloor"))
        {
            AddJson(new InvisibleFloor_Dto(), "InvisibleFloor", instance, sb);
        }
        else if(instance.name.StartsWith("MoveFloorVertical"))
        {
            // Uses the BatVertical DTO type, the same type LoadEditStage reads MoveFloorVertical
            // with.
            AddJson(new BatVertical_Dto(), "MoveFloorVertical", instance, sb);
        }
        else if(instance.name.Equals("Wall"))
        {
            AddJson(new Base_Dto(), "Wall", instance, sb);
        }
        else if(instance.name.StartsWith("Wall_Brick"))
        {
            AddJson(new Base_Dto(), "Wall_Brick", instance, sb);
        }
        
        // 障害物系
        if(instance.name.StartsWith("BatHorizontal"))
        {
            AddJson(new BatHorizontal_Dto(), "BatHorizontal", instance, sb);
        }
        else if(instance.name.StartsWith("BatVertical"))
        {
            AddJson(new BatVertical_Dto(), "BatVertical", instance, sb);
        }
        else if(instance.name.StartsWith("Prickle"))
        {
            AddJson(new Base_Dto(), "Prickle", instance, sb);
        }
        else if(instance.name.StartsWith("Pumpkin"))
        {
            AddJson(new Pumpkin_Dto(), "Pumpkin", instance, sb);
        }
        else if(instance.name.Equals("Torch"))
        {
            // Equals keeps TorchHorizontal and TorchRotator children out of this branch so they
            // reach their own.
            AddJson(new Torch_Dto(), "Torch", instance, sb);
        }
        else if(instance.name.StartsWith("TorchHorizontal"))
        {
            AddJson(new TorchHorizontal_Dto(), "TorchHorizontal", instance, sb);
        }
        else if(instance.name.StartsWith("TorchRotator"))
        {
            AddJson(new TorchRotator_Dto(), "TorchRotator", instance, sb);
        }
        
        // アイテム系
        if(instance.name.StartsWith("Bouncing"))
        {
            AddJson(new Bouncing_Dto(), "Bouncing", instance, sb);
        }
        else if(instance.name.StartsWith("Clock"))
        {
            AddJson(new ClockAccelerator_Dto(), "Clock", instance, sb);
        }
        else if(instance.name.StartsWith("Coin"))
        {
            AddJson(new Base_Dto(), "Coin", instance, sb);
        }
        else if(instance.name.StartsWith("Cyclone"))
        {
            AddJson(new Cyclone_Dto(), "Cyclone", instance, sb);
        }
        else if(instance.name.StartsWith("Roller"))
        {
            AddJson(new Roller_Dto(), "Roller", instance, sb);
        }
        
        // ゴール
        if(instance.name.StartsWith("Goal"))
        {
            AddJson(new Base_Dto(), "Goal", instance, sb);
        }
    }
    
    /// <summary>
    /// JSON文字を追加する
    /// </summary>
    private void AddJson(Base_Dto_Interface dto, string name, GameObject instance, StringBuilder sb)
    {
        // toDTO
        dto.SetDataFromObject(name, instance); // name もきれいにしておこう
        // Serializing through the wrapper writes float fields as doubles, through the exporter its
        // static constructor registers.
        string json = JsonMapper.ToJson(dto);
        sb.Append(json);
    }
    
}
