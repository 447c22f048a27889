/*
 * Names the three camera modes the game can switch between.
 */
using UnityEngine;

public enum CameramodeEnum  {FollowCam,Egocam,ThirdPersonCam}
