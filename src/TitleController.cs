/*
 * Builds the title scene's behaviour in Awake by attaching a camera controller, two rotators and
 * the animation switcher to the title character root.
 */
using UnityEngine;

public class TitleController : MonoBehaviour{
	GameObject titileCharacter;
	TitleCameraController titleCameraController;
	Rotator rotatePlatform;
	Rotator rotateChara;
	TitleAnimeSwitcher titleAnimeSwitcher;

	void Awake(){
		titileCharacter = GameObject.Find("/TitileCharacter");
		
		titleCameraController = titileCharacter.AddComponent<TitleCameraController>();

		rotatePlatform = titileCharacter.AddComponent<Rotator>();
		rotatePlatform.Set(GameObject.Find("/TitileCharacter/Platform"), new Vector3(0, 30, 0));

		// The character root turns at 30 degrees per second, opposite to the platform's 30.
		rotateChara = titileCharacter.AddComponent<Rotator>();
		rotateChara.Set(GameObject.Find("/TitileCharacter/CharaRoot"), new Vector3(0, -30, 0));

		titleAnimeSwitcher = titileCharacter.AddComponent<TitleAnimeSwitcher>();
	}
	
	void Update(){}

	public void SetTitleCamera(){
		titleCameraController.Set();
	}

	public void SetActiveTitileCharacter(bool active){
		// Deactivating the root also stops the components attached to it in Awake.
		titileCharacter.SetActive(active);
	}
}
