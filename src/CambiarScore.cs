using UnityEngine;
using UnityEngine.UI;

public class CambiarScore : MonoBehaviour {

	public GameObject ImageOnPanel_1; //drag Panel on inspector
	public GameObject ImageOnPanel_2; //drag Panel on inspector
	public Texture NewTextureLeft1;//new texture
	public Texture NewTextureLeft2;//new texture
	public Texture NewTextureLeft3;//new texture
	public Texture NewTextureLeft4;//new texture
	public Texture NewTextureRight1;//new texture
	public Texture NewTextureRight2;//new texture
	public Texture NewTextureRight3;//new texture
	public Texture NewTextureRight4;//new texture
	RawImage img1;
	RawImage img2;
	// Use this for initialization
	void Start () {
		// Both panels must carry a RawImage, or the texture assignments below throw.
		img1 = ImageOnPanel_1.GetComponent<RawImage>();//get component
		img2 = ImageOnPanel_2.GetComponent<RawImage>();//get component
		
		// The left image follows "local" and the right follows "visitante", both 1 to 4 as set by
		// Botones.
		if (PlayerPrefs.GetInt("local") == 1)
			img1.texture = NewTextureLeft1; //assign new texture
		if (PlayerPrefs.GetInt("local") == 2)
			img1.texture = NewTextureLeft2; //assign new texture
		if (PlayerPrefs.GetInt("local") == 3)
			img1.texture = NewTextureLeft3; //assign new texture
		if (PlayerPrefs.GetInt("local") == 4)
			img1.texture = NewTextureLeft4; //assign new texture
		
		// A value outside 1 to 4 leaves that side's editor texture in place.
		if (PlayerPrefs.GetInt("visitante") == 1)
			img2.texture = NewTextureRight1; //assign new texture	
		if (PlayerPrefs.GetInt("visitante") == 2)
			img2.texture = NewTextureRight2; //assign new texture
		if (PlayerPrefs.GetInt("visitante") == 3)
			img2.texture = NewTextureRight3; //assign new texture
		if (PlayerPrefs.GetInt("visitante") == 4)
			img2.texture = NewTextureRight4; //assign new texture
	}
}
