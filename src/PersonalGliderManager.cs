/*
 * Shows the saved glider texture for whichever glider type the player currently flies. Start reads
 * one saved texture index per type and finds the objects named "Glider" and "Player" in the scene.
 * Update then checks the player's GliderType every frame and swaps the glider's main texture only
 * when it differs from the selection. Because the indices are read only once, in Start, choices
 * saved later in the session are not picked up. Changing the type on PlayerMainScript changes the
 * texture on the next frame.
 */
using UnityEngine;

public class PersonalGliderManager : MonoBehaviour
{

	public Texture2D[] TextureAcro;
	public Texture2D[] TextureXC;
	public Texture2D[] TextureNormal;
	public Texture2D[] TextureParamotor;
	public Texture2D[] TextureFrestyle;


	private int TextureAcro_PlayerPrefs;
	private int TextureXC_PlayerPrefs;
	private int TextureNormal_PlayerPrefs;
	private int TextureParamotor_PlayerPrefs;
	private int TextureFrestyle_PlayerPrefs;

	private GameObject GliderMesh;
	private Renderer GliderMeshRenderer;

	private GameObject Player;
	private PlayerMainScript PlayerMainScript_Scr;



	// Use this for initialization
	void Start () 
	{
		// PlayerPrefs.GetInt returns 0 for a key that was never saved, so an unset type uses the
		// first texture in its array.
		TextureAcro_PlayerPrefs = PlayerPrefs.GetInt("TextureAcro");
		TextureXC_PlayerPrefs = PlayerPrefs.GetInt("TextureXC");
		TextureNormal_PlayerPrefs = PlayerPrefs.GetInt("TextureNormal");
		TextureParamotor_PlayerPrefs = PlayerPrefs.GetInt("TextureParamotor");
		TextureFrestyle_PlayerPrefs = PlayerPrefs.GetInt("TextureFrestyle");

		GliderMesh = GameObject.Find ("Glider");
		GliderMeshRenderer = GliderMesh.GetComponent<Renderer> ();

		Player = GameObject.Find ("Player");
		PlayerMainScript_Scr = Player.GetComponent<PlayerMainScript> ();
	}

	// Update is called once per frame
	void Update () 
	{
		if(PlayerMainScript_Scr.GliderType == GliderTypeEnum.Acro)
		{
			// The comparison keeps the texture from being reassigned, and the log line from being
			// written, on every frame while the type stays the same.
			if(GliderMeshRenderer.material.mainTexture != TextureAcro[TextureAcro_PlayerPrefs])
			{
				GliderMeshRenderer.material.mainTexture = TextureAcro[TextureAcro_PlayerPrefs];
				Debug.Log("Changed ACRO");
			}
		}

		if(PlayerMainScript_Scr.GliderType == GliderTypeEnum.XC)
		{
			if(GliderMeshRenderer.material.mainTexture != TextureXC[TextureXC_PlayerPrefs])
			{
				GliderMeshRenderer.material.mainTexture = TextureXC[TextureXC_PlayerPrefs];
				Debug.Log("Changed XC");
			}
		}

		if(PlayerMainScript_Scr.GliderType == GliderTypeEnum.Normal)
		{
			if(GliderMeshRenderer.material.mainTexture != TextureNormal[TextureNormal_PlayerPrefs])
			{
				GliderMeshRenderer.material.mainTexture = TextureNormal[TextureNormal_PlayerPrefs];
				Debug.Log("Changed normal");
			}
		}

		if(PlayerMainScript_Scr.GliderType == GliderTypeEnum.Paramotor)
		{
			if(GliderMeshRenderer.material.mainTexture != TextureParamotor[TextureParamotor_PlayerPrefs])
			{
				GliderMeshRenderer.material.mainTexture = TextureParamotor[TextureParamotor_PlayerPrefs];
				Debug.Log("Changed ppg");
			}
		}

		if(PlayerMainScript_Scr.GliderType == GliderTypeEnum.Freestyle)
		{
			if(GliderMeshRenderer.material.mainTexture != TextureFrestyle[TextureFrestyle_PlayerPrefs])
			{
				GliderMeshRenderer.material.mainTexture = TextureFrestyle[TextureFrestyle_PlayerPrefs];
				Debug.Log("Changed freestyle");
			}
		}
	}
}
