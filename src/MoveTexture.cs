/*
 * Down nudges a GUITexture's pixelInset 3 pixels right and down, and Up undoes it exactly, so each
 * Down needs a matching Up.
 */
using UnityEngine;

public class MoveTexture : MonoBehaviour
{
	const float incX = 3.0f;
	const float incY = 3.0f;
	
	public static void Down(GUITexture textureObj){
		Rect newRect = textureObj.pixelInset;
		newRect.x += incX;
		newRect.y -= incY;
		textureObj.pixelInset = newRect;
	}
	
	public static void Up(GUITexture textureObj){
		Rect newRect = textureObj.pixelInset;
		newRect.x -= incX;
		newRect.y += incY;
		textureObj.pixelInset = newRect;
	}
}
