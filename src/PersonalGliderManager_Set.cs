/*
 * Lets a menu pick and preview glider textures on a model that has a separate top and bottom
 * renderer. Start loads each type's saved index, caches both renderers and shows the Acro texture.
 * Each *_SetTexture method applies the texture at the given index to both halves, updates the
 * cached index and saves it under the same PlayerPrefs key that PersonalGliderManager reads. The
 * parameterless methods ACRO, XC, Normal, PPG and Frestyle re-show a type's stored choice without
 * saving anything. Start must run before any public method is called, because the renderers are
 * cached there.
 */
using UnityEngine;

public class PersonalGliderManager_Set : MonoBehaviour {

	public Texture2D[] TextureAcro;
	public Texture2D[] TextureXC;
	public Texture2D[] TextureNormal;
	public Texture2D[] TextureParamotor;
	public Texture2D[] TextureFrestyle;

	/// <summary>
	/// These cached indices let the preview methods show the current choice without reading
	/// PlayerPrefs again, and the setters keep them in step with what is saved.
	/// </summary>
	private int TextureAcro_PlayerPrefs;
	private int TextureXC_PlayerPrefs;
	private int TextureNormal_PlayerPrefs;
	private int TextureParamotor_PlayerPrefs;
	private int TextureFrestyle_PlayerPrefs;


	public GameObject GliderMesh_top;
	public GameObject GliderMesh_bot;
	private Renderer GliderMeshRenderer_top;
	private Renderer GliderMeshRenderer_bot;




	// Use this for initialization
	void Start () 
	{
		TextureAcro_PlayerPrefs = PlayerPrefs.GetInt ("TextureAcro");
		TextureXC_PlayerPrefs = PlayerPrefs.GetInt("TextureXC");
		TextureNormal_PlayerPrefs = PlayerPrefs.GetInt("TextureNormal");
		TextureParamotor_PlayerPrefs = PlayerPrefs.GetInt("TextureParamotor");
		TextureFrestyle_PlayerPrefs = PlayerPrefs.GetInt("TextureFrestyle");

		GliderMeshRenderer_top = GliderMesh_top.GetComponent<Renderer> ();
		GliderMeshRenderer_bot = GliderMesh_bot.GetComponent<Renderer> ();

		// Shows the Acro selection first, so the model is textured before any type is chosen.
		ACRO ();
	}

	public void Acro_SetTexture(int number)
	{
		// The array is indexed before PlayerPrefs.SetInt is called, so an index out of range
		// throws here and nothing is saved.
		GliderMeshRenderer_top.material.mainTexture = TextureAcro [number];
		GliderMeshRenderer_bot.material.mainTexture = TextureAcro [number];
		TextureAcro_PlayerPrefs = number;
		PlayerPrefs.SetInt ("TextureAcro", number);
	}

	public void XC_SetTexture(int number)
	{
		GliderMeshRenderer_top.material.mainTexture = TextureXC [number];
		GliderMeshRenderer_bot.material.mainTexture = TextureXC [number];
		TextureXC_PlayerPrefs = number;
		PlayerPrefs.SetInt ("TextureXC", number);
	}

	public void Normal_SetTexture(int number)
	{
		GliderMeshRenderer_top.material.mainTexture = TextureNormal [number];
		GliderMeshRenderer_bot.material.mainTexture = TextureNormal [number];
		TextureNormal_PlayerPrefs = number;
		PlayerPrefs.SetInt ("TextureNormal", number);
	}

	public void PPG_SetTexture(int number)
	{
		GliderMeshRenderer_top.material.mainTexture = TextureParamotor [number];
		GliderMeshRenderer_bot.material.mainTexture = TextureParamotor [number];
		TextureParamotor_PlayerPrefs = number;
		PlayerPrefs.SetInt ("TextureParamotor", number);
	}

	public void Freestyle_SetTexture(int number)
	{
		GliderMeshRenderer_top.material.mainTexture = TextureFrestyle [number];
		GliderMeshRenderer_bot.material.mainTexture = TextureFrestyle [number];
		TextureFrestyle_PlayerPrefs = number;
		PlayerPrefs.SetInt ("TextureFrestyle", number);
	}


	/// <summary>
	/// Re-applies the Acro texture stored in the cached index to both halves and leaves PlayerPrefs
	/// untouched. The four methods after it do the same for their own types.
	/// </summary>
	public void ACRO()
	{
		GliderMeshRenderer_top.material.mainTexture = TextureAcro		[TextureAcro_PlayerPrefs];
		GliderMeshRenderer_bot.material.mainTexture = TextureAcro		[TextureAcro_PlayerPrefs];
	}

	public void XC()
	{
		GliderMeshRenderer_top.material.mainTexture = TextureXC			[TextureXC_PlayerPrefs];
		GliderMeshRenderer_bot.material.mainTexture = TextureXC			[TextureXC_PlayerPrefs];
	}

	public void Normal()
	{
		GliderMeshRenderer_top.material.mainTexture = TextureNormal		[TextureNormal_PlayerPrefs];
		GliderMeshRenderer_bot.material.mainTexture = TextureNormal		[TextureNormal_PlayerPrefs];
	}

	public void PPG()
	{
		GliderMeshRenderer_top.material.mainTexture = TextureParamotor	[TextureParamotor_PlayerPrefs];
		GliderMeshRenderer_bot.material.mainTexture = TextureParamotor	[TextureParamotor_PlayerPrefs];
	}

	public void Frestyle()
	{
		GliderMeshRenderer_top.material.mainTexture = TextureFrestyle	[TextureFrestyle_PlayerPrefs];
		GliderMeshRenderer_bot.material.mainTexture = TextureFrestyle	[TextureFrestyle_PlayerPrefs];
	}
}
