using UnityEngine;

/// <summary>
/// Volumes from 0 (silent) to 1 (full). Volume.cs sets them from its 0 to 100 sliders.
/// </summary>
[System.Serializable]
public class SoundVolume
{
	public float BGM = 1.0f;
	public float SE = 1.0f;
}
