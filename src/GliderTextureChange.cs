/*
 * Swaps the main texture on GliderMesh's material to one of five assigned textures, one public
 * method per texture, each looking up the Renderer again on every call.
 */
using UnityEngine;

public class GliderTextureChange: MonoBehaviour {

	public Texture2D TextureBlackout;
	public Texture2D TextureSnake;
	public Texture2D TextureOzone;
	public Texture2D TextureIcaro;
	public Texture2D TextureEmilie;
	public GameObject GliderMesh;



	public void ChangeTextureBlackout(){

		Renderer GliderMeshRenderer = GliderMesh.GetComponent<Renderer> ();
		// Renderer.material gives this renderer its own material instance, so other objects
		// sharing the original material keep their texture.
		GliderMeshRenderer.material.mainTexture = TextureBlackout; 


	}

	public void ChangeTextureDudek(){

		Renderer GliderMeshRenderer = GliderMesh.GetComponent<Renderer> ();
		GliderMeshRenderer.material.mainTexture = TextureSnake; 


	}

	public void ChangeTextureOzone(){

		Renderer GliderMeshRenderer = GliderMesh.GetComponent<Renderer> ();
		GliderMeshRenderer.material.mainTexture = TextureOzone; 


	}

	public void ChangeTextureIcaro(){

		Renderer GliderMeshRenderer = GliderMesh.GetComponent<Renderer> ();
		GliderMeshRenderer.material.mainTexture = TextureIcaro; 


	}

	public void ChangeTextureEmilie(){

		Renderer GliderMeshRenderer = GliderMesh.GetComponent<Renderer> ();
		GliderMeshRenderer.material.mainTexture = TextureEmilie; 


	}


}
