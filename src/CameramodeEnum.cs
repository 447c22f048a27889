using UnityEngine;

/// <summary>
/// Camera views the player can choose between.
/// </summary>
public enum CameramodeEnum  {Followcam,Egocam,ThirdPersonCam}
