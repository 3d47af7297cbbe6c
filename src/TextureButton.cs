/*
 * A GUITexture button. Awake adds a MouseEvent and Update polls it each frame; a press nudges the
 * texture down and sends OnButtonDown to the listener. A release nudges the texture back and sends
 * OnButtonUp only if the release happens over the button. SetRect must come before Resize, which
 * places both the texture and its hit area from the stored rect.
 */
using UnityEngine;

public class TextureButton : MonoBehaviour
{
    public const string OnButtonDown = "OnButtonDown";
    public const string OnButtonUp = "OnButtonUp";

    GameObject listener;

    GUITexture textureObj;
    MouseEvent mouseEvent;
    Rect rect;

    void Awake()
    {
        textureObj = gameObject.GetComponent<GUITexture>();
        mouseEvent = gameObject.AddComponent<MouseEvent>();
    }

    void Update()
    {
        MouseEvent.Status newState = mouseEvent.GetState();

        if (newState == MouseEvent.Status.mouseDown)
        {
            DoButtonDownEvent();
        }
        else if (newState == MouseEvent.Status.mouseUp)
        {
            DoButtonUpEvent();
        }
        else if (newState == MouseEvent.Status.mouseUpOnButton)
        {
            DoButtonUpAsButtonEvent();
        }
    }

    void DoButtonDownEvent()
    {
        MoveTexture.Down(textureObj);
        // SendMessage needs a listener set through SetOwner first; the button itself is passed as
        // the argument.
        listener.SendMessage(OnButtonDown, this);
    }

    void DoButtonUpEvent()
    {
        MoveTexture.Up(textureObj);
    }

    void DoButtonUpAsButtonEvent()
    {
        MoveTexture.Up(textureObj);
        listener.SendMessage(OnButtonUp, this);
    }

    public void SetOwner(GameObject listener)
    {
        this.listener = listener;
    }

    public void LoadTexture(string path)
    {
        Texture texture = GameObjectUtil.LoadResource<Texture>(path);
        textureObj.texture = texture;
    }

	public void SetRect(Rect rect){
		this.rect = rect;
	}

    public void SetPositionZ(float z)
    {
        PositionUtil.SetPositionZ(gameObject.transform, z);
    }

	public void Resize(){
		// The texture and the hit rect come from the same scaled rect, so the clickable area
		// follows the image.
		Rect newRect = ScaledMatrix.GetResizedRect(rect); 
		textureObj.pixelInset = newRect;
        
		mouseEvent.SetHitRect(newRect);
	}
}
