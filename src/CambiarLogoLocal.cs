using UnityEngine;
using UnityEngine.UI;

public class CambiarLogoLocal : MonoBehaviour {

	public GameObject ImageOnPanel_1; //drag Panel on inspector
	public Texture NewTextureLeft1;//new texture
	public Texture NewTextureLeft2;//new texture
	public Texture NewTextureLeft3;//new texture
	public Texture NewTextureLeft4;//new texture
	RawImage img1; 
	// Use this for initialization
	void Start () 
	{
		img1 = ImageOnPanel_1.GetComponent<RawImage>();//get component
		// "local" holds 1 to 4 from Botones.YoSoyN. Any other value, including 0 when unset, keeps
		// the editor texture.
		if (PlayerPrefs.GetInt("local") == 1)
			img1.texture = NewTextureLeft1; //assign new texture
		if (PlayerPrefs.GetInt("local") == 2)
			img1.texture = NewTextureLeft2; //assign new texture
		if (PlayerPrefs.GetInt("local") == 3)
			img1.texture = NewTextureLeft3; //assign new texture
		if (PlayerPrefs.GetInt("local") == 4)
			img1.texture = NewTextureLeft4; //assign new texture
	}
}
