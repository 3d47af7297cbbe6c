/*
 * Wraps LitJson's mapper and registers its number conversions once, in the static constructor,
 * before the first ToObject or ToJson call.
 */
using System;
using LitJson;

public class JsonMapper
{
    //---------------------------
    // 関数
    //---------------------------
    
    /// <summary>
    /// 静的コンストラクタ
    /// </summary>
    static JsonMapper()
    {
        // float values are written to JSON as double.
        LitJson.JsonMapper.RegisterExporter<Single>(
            delegate(Single obj, LitJson.JsonWriter writer){ writer.Write(Convert.ToDouble(obj)); }
        );
        
        // JSON doubles can be read into float fields, and JSON ints can be read into long fields
        // such as StageInfo.date.
        LitJson.JsonMapper.RegisterImporter<Double, Single>(
            delegate(Double input){ return Convert.ToSingle(input); }
        );
        
        LitJson.JsonMapper.RegisterImporter<int, long>(
            delegate(int input){ return Convert.ToInt64(input); }
        );
    }
    
    public static T ToObject<T>(string json)
    {
        return LitJson.JsonMapper.ToObject<T>(json);
    }
    
    public static string ToJson(object obj)
    {
        return LitJson.JsonMapper.ToJson(obj);
    }
    
}
