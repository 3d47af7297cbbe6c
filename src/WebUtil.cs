using UnityEngine;
using System.Collections;

/// <summary>
/// Runs WWW requests as coroutines. The callback always receives exactly one string, and failures
/// start with "Failure".
/// </summary>
public class WebUtil : MonoBehaviour
{
    /// <summary>
    /// Measured in scaled Time.time seconds, which do not advance while Time.timeScale is 0.
    /// </summary>
    private const float TIMEOUT = 30.0f;
    
    public delegate void OnResponseFromWeb(string responseText);
    
    /// <summary>
    /// HTTP_GET
    /// </summary>
    public void GET(string url, OnResponseFromWeb onResponseFromWeb)
    {
        WWW www = new WWW(url);
        StartCoroutine( WaitForRequest(www, onResponseFromWeb ) );
    }
    
    /// <summary>
    /// HTTP_POST
    /// </summary>
    public void POST(string url, WWWForm form, OnResponseFromWeb onResponseFromWeb)
    {
        WWW www = new WWW(url, form);
        StartCoroutine( WaitForRequest(www, onResponseFromWeb) );
    }
    
    /// <summary>
    /// A field is added to the form.
    /// When field value is null, that field is not added to the form.
    /// </summary>
    public static void AddField(WWWForm form, string fieldName, string value)
    {
        // Only null is skipped. An empty string is still added as a field.
        if( value == null )
        {
            return;
        }
        
        form.AddField( fieldName, value );
    }
    
    /// <summary>
    /// HTTPレスポンスを返すまで待つ
    /// </summary>
    private IEnumerator WaitForRequest(WWW www, OnResponseFromWeb onResponseFromWeb)
    {
        // 完了か、タイムアウトが発生するまで待つ
        bool isTimeOut = false;
        float requestTime = Time.time;
        while( !www.isDone )
        {
            // Checked once per frame. For example, a request started at 10.0 times out on the
            // first frame at or after 40.0.
            if( Time.time - requestTime < TIMEOUT )
            {
                // yield return 0; で次のフレームまで
                // yield return null; で次のフレームまで
                // yield return new WaitForSeconds(int); で指定した秒数後に再実行
                // yield return new WaitForEndOfFrame() ; でOnGUIの描画後に再実行
                // yield return StartCoroutine(hoge()); でhoge()の終了後に再実行
                
                yield return null;
            }
            else
            {
                isTimeOut = true;
                break;
            }
        }
        
        // 完了
        string responseText = null;
        // Timeout is checked first, because a request that is not done has no final error or text.
        if( isTimeOut )
        {
            Logger.LogWarning( "TimeOut" );
            // The "Failure" prefix is what ShareStage checks to detect errors.
            responseText = "Failure : TimeOut";
        }
        else if( www.error != null )
        {
            Logger.LogWarning( "WWW Error : " + www.error );
            responseText = "Failure : " + www.error;
        }
        else
        {
            
            // 完了
            responseText = www.text;
        }
        
        // 親クラスにデータを渡す
        onResponseFromWeb( responseText );
    }
    
}
