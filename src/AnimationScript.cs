/*
 * Drives the paraglider's blend shapes every frame from the two brake axes and from flags that
 * DetectInfinity and DetectFallinto set on MainDetectorGO. The fall-in flag folds the wing, hides
 * the lines and shows ReserveButton. AnimateReserve then shows the reserve and unfolds it. Both
 * effects are undone as soon as the flag clears.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class AnimationScript : MonoBehaviour {

	public GameObject MainDetectorGO;
	public GameObject GleitschirmMesh;
	public GameObject ReserveMesh;
	public GameObject ReserveButton;
	public GameObject GleitschirmLeinen;

	private SkinnedMeshRenderer SkinMeshRenderer_Gleitschirm;
	private SkinnedMeshRenderer SkinMeshRenderer_Reserve;

	private DetectFallinto DetectFallintoScript;
	private DetectInfinity DetectInfinityScript;


	private bool ReserveThrown;

	private float FallintoAnim;
	private float InfinityAnim;
	private float ReserveOpenAnim=100;

	/// <summary>
	/// Only shows the mesh and sets ReserveThrown; Update does the unfolding, one weight step per
	/// frame.
	/// </summary>
	public void AnimateReserve(){

		ReserveMesh.SetActive (true);

		ReserveThrown = true;

	}

	void Start () {

		SkinMeshRenderer_Gleitschirm = GleitschirmMesh.GetComponent<SkinnedMeshRenderer> ();
		SkinMeshRenderer_Reserve = ReserveMesh.GetComponent<SkinnedMeshRenderer> ();

		DetectFallintoScript = MainDetectorGO.GetComponent<DetectFallinto> ();
		DetectInfinityScript = MainDetectorGO.GetComponent<DetectInfinity> ();
	}	

	void Update () {

		// The axes run from -1 to 1, so a full pull (-1) gives weight 100 and a half pull gives
		// 50.
		float LeftBrakeWeight = CrossPlatformInputManager.GetAxis("Left_Brake")*-100;
		float RightBrakeWeight = CrossPlatformInputManager.GetAxis ("Right_Brake") * -100;
		SkinMeshRenderer_Gleitschirm.SetBlendShapeWeight (0,LeftBrakeWeight);
		SkinMeshRenderer_Gleitschirm.SetBlendShapeWeight (1,RightBrakeWeight);

		//Infinty Anim
		if (DetectInfinityScript.InfinityAnim && InfinityAnim <= 100) {

			// Rises 2 per frame while the flag holds and falls 8 per frame afterwards, so the fold
			// is undone four times faster than it builds.
			InfinityAnim = InfinityAnim + 2.0f; 
			SkinMeshRenderer_Gleitschirm.SetBlendShapeWeight (2, InfinityAnim);

		} else {

			if (InfinityAnim > 0) {

				InfinityAnim = InfinityAnim - 8.0f; 
				SkinMeshRenderer_Gleitschirm.SetBlendShapeWeight (2, InfinityAnim);


			}


		}


		//Food ko
		if (DetectFallintoScript.FuckUp && FallintoAnim != 100) {

			// Starting from 0 in steps of 2, this lands exactly on 100 after 50 frames, which is
			// the value the != 100 check stops on.
			FallintoAnim = FallintoAnim + 2.0f; 
			SkinMeshRenderer_Gleitschirm.SetBlendShapeWeight (4, FallintoAnim);
			GleitschirmLeinen.SetActive (false);

			ReserveButton.SetActive (true);



		} 
		if (!DetectFallintoScript.FuckUp) {

			FallintoAnim = 0;
			SkinMeshRenderer_Gleitschirm.SetBlendShapeWeight (4, FallintoAnim);




			ReserveButton.SetActive (false);
			// ReserveThrown is cleared here, before the reserve block below, so the reserve is
			// hidden in this same frame.
			ReserveThrown = false;

			GleitschirmLeinen.SetActive (true);
		}



		//Reserve
		if (ReserveThrown && ReserveOpenAnim != 0) {

			// Going from 100 down to 0 takes 100 frames; the != 0 test then holds the weight at 0
			// until ReserveThrown clears.
			ReserveOpenAnim = ReserveOpenAnim - 1.0f; 
			SkinMeshRenderer_Reserve.SetBlendShapeWeight (0, ReserveOpenAnim);

		} 

		if (!ReserveThrown) {

			ReserveOpenAnim = 100;
			ReserveMesh.SetActive (false);
		}


		

	}
}
