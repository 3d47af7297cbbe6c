/*
 * Talks to a stage-sharing server through a WebUtil it adds to its own GameObject, and shows
 * progress and results in StageEditor dialogs. Init must run before any request. PutStage checks
 * its input, shows a wait dialog with no button, and posts the stage with a key that is the
 * current Unix time encrypted with a built-in RSA public key. The list and stage callbacks treat a
 * response starting with "Failure" as an error; otherwise they fill the stage list or load the
 * returned compressed stage. The wait dialog stays up until a callback replaces it.
 */
using UnityEngine;
using System;
using System.Text;
using System.Security.Cryptography;

public class ShareStage : MonoBehaviour
{
    private const string success = "Success";
    /// <summary>
    /// WebUtil reports timeouts and request errors as text starting with this word, which the
    /// callbacks test for.
    /// </summary>
    private const string failure = "Failure";
    
    private const string title_PutStage = "-- Put stage --";
    private const string title_GetStageList = "-- Get stage list --";
    private const string title_GetStage = "-- Get stage --";
    
    private StageEditor stageEditor;
    private WebUtil webUtil;
    
    public void Init(StageEditor stageEditor)
    {
        this.stageEditor = stageEditor;
        webUtil = gameObject.AddComponent<WebUtil>();
    }
    
    
    public void PutStage(string ownerName, string stageName, string stageDataText)
    {
        if( !IsPutStageValidationNoError(ownerName, stageName, stageDataText) )
        {
            return;
        }
        
        //-------------------
        // データ送信中画面へ遷移
        //-------------------
        string msg = string.Empty;
        msg += "  Put stage to server.\n";
        msg += "  Please wait.";
        // false hides the button, so the user waits until OnResponseFromWeb_PutStage shows a
        // dialog that has one.
        stageEditor.Show_DialogPanel(title_PutStage, msg, false);
        
        //-------------------
        // クライアントからサーバーへ送る
        //-------------------
        string url = GetHostName() + "PutStage";
        
        WWWForm form = new WWWForm();
        
        // The key is made fresh for each request, so it carries the time of this upload.
        form.AddField( "cryptedKey", GetCryptedKey() );
        
        form.AddField( "ownerName", ownerName );
        form.AddField( "stageName", stageName );
        form.AddField( "stageDataText", stageDataText );
        
        webUtil.POST( url, form, OnResponseFromWeb_PutStage );
    }
    
    /// <summary>
    /// Checks in order: null names, then both names at least 3 characters long (for example "ab"
    /// fails), then null stage data. Each failure shows a dismissable error dialog and cancels the
    /// upload.
    /// </summary>
    private bool IsPutStageValidationNoError(string ownerName, string stageName, string stageDataText)
    {
        if( ownerName == null || stageName == null )
        {
            stageEditor.Show_DialogPanel(title_PutStage, "ERROR : \n  Input name is null.", true);
            return false;
        }
        
        if( ownerName.Length < 3 || stageName.Length < 3 )
        {
            stageEditor.Show_DialogPanel(title_PutStage, "ERROR : \n  Input string must be at least 3 characters.", true);
            return false;
        }
        
        if( stageDataText == null )
        {
            stageEditor.Show_DialogPanel(title_PutStage, "ERROR : \n  Stage data is null.", true);
            return false;
        }
        
        return true;
    }
    
    private void OnResponseFromWeb_PutStage(string responseText)
    {
        // The server text is shown as it arrives, with no check for success or failure here.
        Logger.Log( responseText );
        
        string msg = string.Empty;
        msg += "Receive response from server.\n";
        msg += responseText;
        stageEditor.Show_DialogPanel(title_PutStage, msg, true);
    }
    
    public void GetStageList(bool isOrderByDate, bool isOrderBySize, bool isStageName, bool isOwnerName, string inputText)
    {
        //-------------------
        // 通信中画面へ遷移
        //-------------------
        string msg = string.Empty;
        msg += "  Get stage list from server.\n";
        msg += "  Please wait.";
        stageEditor.Show_DialogPanel(title_GetStageList, msg, false);
        
        //-------------------
        // クライアントからサーバーへ送る
        //-------------------
        string url = GetHostName() + "GetStageList";
        
        WWWForm form = new WWWForm();
        
        // WebUtil.AddField leaves out null values; only inputText can be null here, since
        // bool.ToString always gives text.
        WebUtil.AddField(form, "isOrderByDate", isOrderByDate.ToString());
        WebUtil.AddField(form, "isOrderBySize", isOrderBySize.ToString());
        WebUtil.AddField(form, "isStageName", isStageName.ToString());
        WebUtil.AddField(form, "isOwnerName", isOwnerName.ToString());
        WebUtil.AddField(form, "inputText", inputText);
        
        // A plain GET is used only when the form holds no data.
        if( form.data.Length > 0 )
        {
            webUtil.POST( url, form, OnResponseFromWeb_GetStageList );
        }
        else
        {
            webUtil.GET( url, OnResponseFromWeb_GetStageList );
        }
    }
    
    private void OnResponseFromWeb_GetStageList(string responseText)
    {
        Logger.Log( responseText );
        
        // エラー
        if( responseText.StartsWith( failure ) )
        {
            stageEditor.Show_DialogPanel(title_GetStageList, "ERROR : \n" + responseText, true);
            return;
        }
        
        // The response is parsed as a JSON array of StageInfo; a null or empty result shows an
        // error instead of the list.
        StageInfo[] stageInfoList = JsonMapper.ToObject<StageInfo[]>( responseText );
        if( stageInfoList == null || stageInfoList.Length <= 0)
        {
            stageEditor.Show_DialogPanel(title_GetStageList, "ERROR : \nResponse data count is zero.", true);
            return;
        }
        stageEditor.SetStageList( stageInfoList );
        stageEditor.Show_StageListPanel();
    }
    
    public void GetStageData(string stageDataKey)
    {
        //-------------------
        // 通信中画面へ遷移
        //-------------------
        string msg = string.Empty;
        msg += "  Get stage from server.\n";
        msg += "  Please wait.";
        stageEditor.Show_DialogPanel(title_GetStage, msg, false);
        
        //-------------------
        // クライアントからサーバーへ送る
        //-------------------
        string url = GetHostName() + "GetStageData";
        
        WWWForm form = new WWWForm();
        form.AddField( "stageDataKey", stageDataKey );
        
        webUtil.POST( url, form, OnResponseFromWeb_GetStageData );
    }
    
    private void OnResponseFromWeb_GetStageData(string responseText)
    {
        Logger.Log( responseText );
        
        // エラー
        if( responseText.StartsWith( failure ) )
        {
            stageEditor.Show_DialogPanel(title_GetStage, "ERROR : \n" + responseText, true);
            return;
        }
        
        // Any other response is taken as compressed stage text and loaded. The editor then
        // switches to camera-move mode, which also shows the main panel.
        stageEditor.LoadFromCompressedText( responseText );
        stageEditor.ChangeMode_MoveCamera();
    }
    
    //---------------------------
    // getter
    //---------------------------
    private string GetHostName()
    {
        string hostName = "http://stage-share.example/";
        
        return hostName;
    }
    
    //---------------------------
    // RSA
    //---------------------------
    
    private string GetCryptedKey()
    {
        // The current Unix time as decimal text is UTF-8 encoded, RSA-encrypted, and
        // Base64-encoded for the form field.
        string hashText = GetHashText();
        byte[] bytes = new UTF8Encoding().GetBytes( hashText );
        byte[] encrypted;
        // Each call gets a new provider from GetRsa, and using disposes it after the single
        // encryption.
        using( RSACryptoServiceProvider rsa = GetRsa() )
        {
            // false selects PKCS#1 v1.5 padding rather than OAEP.
            encrypted = rsa.Encrypt( bytes, false );
        }
        
        string cryptedKey = System.Convert.ToBase64String( encrypted );
        return cryptedKey;
    }
    
    private string GetHashText()
    {
        long date = UNIXDateUtil.GetUnixTime( DateTime.Now );
        string hashText = date.ToString();
        return hashText;
    }
    
    private RSACryptoServiceProvider GetRsa()
    {
        // RSAKeyInfo
        RSAParameters serverRsaParameters = new RSAParameters();
        // Only the public modulus and exponent are imported, so this provider can encrypt but
        // holds no private key to decrypt.
        serverRsaParameters.Modulus = System.Convert.FromBase64String( "hV3daDoBtLFKJ7QxzTXgdqZhOxqgMaMWVtWhrothMthiDMOBIetBJddToEHnoYtsZWTp8LFIJYGtRV0SiSxkaw==" );
        serverRsaParameters.Exponent = System.Convert.FromBase64String( "AQAB" );
        
        // RSA確保
        RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
        
        // RSA初期化
        rsa.ImportParameters(serverRsaParameters);
        
        return rsa;
    }
    
}
