/*
 * A settings screen with BGM and SE volume sliders, a button that returns to the title, and an FPS
 * display toggle. Init builds the background, labels and button under its own view object, then
 * loads the saved volumes through VolumeIO and applies them to SoundManager at once. Each OnGUI
 * pass draws the sliders, snaps their values to steps of 10, applies them and refreshes the
 * labels. The values are written back through VolumeIO only when the top button sends
 * ReturnToTitle to the listener.
 */
using UnityEngine;
using System;

public class Volume : BaseView
{


    private ScaleTexture bgTexture;


    private Rect    bgmSliderRect = new Rect(70f,260f,500f,50f);
    /// <summary>
    /// Both volumes are held on a 0 to 100 scale, matching the slider range.
    /// </summary>
    private float		bgmValue;
    private Rect    seSliderRect  = new Rect(70f,410f,500f,50f);
    private float		seValue;

    private ScaleText bgmVolumeText;
    private ScaleText seVolumeText;
    private TextureButton returnTopBtn;
    private VolumeIO    volumeIO;

    /// FPS表示用
    private Rect fpsRect = new Rect(70f,500f,500f,50f);
    private int  fpsFontSize = 36;
    private GameObject fpsView;
    private bool isFPS;
    private GUIStyle fpsStyle;
    

    public void Init(GameObject parentObj)
    {
        Logger.Log();

        ViewObj = GameObjectUtil.Create(GetType().Name);
        ViewObj.transform.parent = parentObj.transform;

        Texture2D bgTexture_ = TextureUtil.CreateTexture(2,2, new Color(0.9f,0.9f,0.9f,1f));
        bgTexture = ScaleTexture.Create(bgTexture_, new Rect(50f,150f,540f,650f), ViewObj);


        Vector3 bgmVolumeTextPos   = new Vector3(0.1f, 0.78f, 0f);
        int     bgmVolumeTextSize  = 48;
        Color   bgmVolumeTextColor = new Color(0f, 0f, 0f, 1f);
        bgmVolumeText = ScaleText.Create(bgmVolumeTextPos, bgmVolumeTextSize, bgmVolumeTextColor, ViewObj);

        Vector3 seVolumeTextPos   = new Vector3(0.1f, 0.62f, 0f);
        int     seVolumeTextSize  = 48;
        Color   seVolumeTextColor = new Color(0f, 0f, 0f, 1f);
        seVolumeText = ScaleText.Create(seVolumeTextPos, seVolumeTextSize, seVolumeTextColor, ViewObj); 


       	Rect returnTopBtnRect = TextureButtonUtil.Get_X_AxisCenterRect(200f, new Vector2(400f,120f));
		returnTopBtn = TextureButtonUtil.LoadButton("Textures/GUI/Button/top", returnTopBtnRect, gameObject, ViewObj);


        // 書き込み保存されている設定値を読み込む
        volumeIO = ViewObj.AddComponent<VolumeIO>();
        bgmValue = volumeIO.ReadBGM_Volume();
        seValue  = volumeIO.ReadSE_Volume();
        SetVolumeToSoundManager();


        // fpsView
        fpsView = FpsView.Create(parentObj);
        // The FPS view is created under parentObj rather than ViewObj. SetEnabled(false) therefore
        // does not hide it, and it keeps whatever state the toggle last gave it.
        fpsView.SetActive(false);
        
        // FPS表示用Toggle 
        GUISkin skin = GameObjectUtil.LoadResource<GUISkin>("MainGUISkin");
        fpsStyle = skin.toggle;
        fpsStyle.fontSize = GUITextUtil.GetResizedFontSize(fpsFontSize);


    }
    
    

    void OnGUI()
    {
        // ボリューム調節バー
        bgmValue = GUI.HorizontalSlider(GUI_Util.GetResizedRect(bgmSliderRect), bgmValue, 0f, 100f);
        seValue  = GUI.HorizontalSlider(GUI_Util.GetResizedRect(seSliderRect),  seValue,  0f, 100f);

        // 小数点第１位までに丸める
        bgmValue = (float)Math.Round(bgmValue/100f, 1) * 100f;
        seValue  = (float)Math.Round(seValue/100f, 1) * 100f;
        
        // ボリューム値設定
        SetVolumeToSoundManager();

        // 表示
        string bgmVolumeString = "BGM Volume = " + bgmValue.ToString("F0");
        bgmVolumeText.Text.text = bgmVolumeString;

        string seVolumeString = "SE Volume = " + seValue.ToString("F0");
        seVolumeText.Text.text = seVolumeString;
        
        // FPS On/Off按钮 
        isFPS = GUI.Toggle(GUI_Util.GetResizedRect(fpsRect), isFPS, "FPS", fpsStyle);
        fpsView.SetActive(isFPS);


    }



    
    // 画面サイズが変わると呼ばれる
    private void OnScreenSizeChanged()
    {
        Logger.Log();

        bgTexture.Resize();

        bgmVolumeText.Resize();
        seVolumeText.Resize();

        returnTopBtn.Resize();

        // The toggle's font size is recomputed here because Init sets it only once and nothing
        // else updates it when the screen changes.
        fpsStyle.fontSize = GUITextUtil.GetResizedFontSize(fpsFontSize);

    }




	// ボタンが押された時に呼ばれる
	private void OnButtonUp(TextureButton sender)
	{
        if(sender == returnTopBtn)
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayButtonSE();
            Listener.SendMessage("ReturnToTitle");

            // 値保存
            volumeIO.WriteBGM_Volume(bgmValue);
            volumeIO.WriteSE_Volume(seValue);
        }
    }

    // 表示非表示の設定
    public override void SetEnabled(bool enabled)
    {
        ViewObj.SetActive(enabled);
        // Disabling this component also stops OnGUI, so the sliders and toggle vanish along with
        // ViewObj.
        gameObject.GetComponent<Volume>().enabled = enabled;
    }


    private void SetVolumeToSoundManager()
    {
        // The 0 to 100 slider scale is divided into the 0 to 1 range given to SoundManager, so 40
        // becomes 0.4.
        SingletonMonoBehaviour<SoundManager>.Instance.volume.BGM = bgmValue/100f;
        SingletonMonoBehaviour<SoundManager>.Instance.volume.SE  = seValue/100f;
    }

    private void SetVolumeFromSoundManager()
    {
        bgmValue = SingletonMonoBehaviour<SoundManager>.Instance.volume.BGM*100f;
        seValue  = SingletonMonoBehaviour<SoundManager>.Instance.volume.SE*100f;
    }

}
