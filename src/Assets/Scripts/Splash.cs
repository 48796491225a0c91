/*
 * Shows a splash image chosen by screen height and loads scene 1 after 4 seconds. TextureTypeCheck
 * must run first, since TextureCheck builds its resource path and sprite scale from the values it
 * sets.
 */
using UnityEngine;

public class Splash : MonoBehaviour {

	private float timer;
	string textureType;
    public SpriteRenderer sprite;
	int pixelToUnit;
	public Material splashMaterial;
	
	private void Awake () {
		TextureTypeCheck();
		TextureCheck();
	}
	
	private void Update () {
		timer += Time.deltaTime;
		if(timer >= 4)
		{
			Application.LoadLevel(1);
		}
	}
	
	private void TextureTypeCheck () {
		// Below 1500 pixels tall uses the HD image at 100 pixels per unit, otherwise UHD at 200.
		if(Screen.height < 1500)
		{
			textureType = "HD";
			pixelToUnit = 100;	
		}
		else
		{
			textureType = "UHD";
			pixelToUnit = 200;	
		}
	}
	
	private void TextureCheck () {
        // The image is stored as raw bytes in a TextAsset and decoded; LoadImage resizes the 0x0
        // texture to fit.
        TextAsset splashTextAsset = Resources.Load("Splash/Splash_"+textureType) as TextAsset;
        Texture2D tex = new Texture2D(0, 0, TextureFormat.ARGB32, false);
        tex.LoadImage(splashTextAsset.bytes);
        // True makes the texture unreadable, freeing its CPU-side copy.
        tex.Apply (false, true);
        Sprite sp = Sprite.Create(tex,new Rect(0,0,tex.width,tex.height),new Vector2(0.5f,0.5f),pixelToUnit);
        sprite.sprite = sp;
        splashMaterial.mainTexture = tex;     	
	}
}
