using UnityEngine;

/// <summary>
/// One sprite of the SpriteManager: its atlas cell in pixels, its size in world units and its
/// place on a 1024 by 768 screen, y pointing down.
/// </summary>
[System.Serializable]public class UISprite : MonoBehaviour {
	public float UVLeft;
	public float UVBottom;
	public float UVWidth;
	public float UVHeight;
	public float spriteX;
	public float spriteY;
	public float spriteWidth;
	public float spriteHeight;
	public Sprite sprite;
	public Vector2 loc;
	
	/// <summary>
	/// uv is {left, bottom, width, height} of the cell; display is {x, y, width, height}.
	/// </summary>
	public void updateValues(float[] uv, float[] display){
		UVLeft = uv[0];
		UVBottom = uv[1];
		UVWidth = uv[2];
		UVHeight = uv[3];
		spriteX = display[0];
		spriteY = display[1];
		spriteWidth = display[2];
		spriteHeight = display[3];
	}
	
	/// <summary>
	/// Moves the object from screen pixels, centred at 512,384, into world units with y flipped.
	/// </summary>
	public void setLoc(float x, float y){
		loc = new Vector2(x, y);
		transform.position = new Vector3((x - 512) / SpriteConstructor.screenFact, -(y - 384) / SpriteConstructor.screenFact, transform.position.z);
	}
	
	public void updateUVOnly(float[] uv){
		updateValues(uv, new float[]{spriteX, spriteY, spriteWidth, spriteHeight});
		sprite.leftPixelX = (int)UVLeft;
		sprite.bottomPixelY = (int)UVBottom;
		sprite.pixelWidth = (int)UVWidth;
		sprite.pixelHeight = (int)UVHeight;
	}
	
	/// <summary>
	/// Takes the other sprite's cell, size and place.
	/// </summary>
	public void mimic(UISprite other){
		spriteWidth = other.spriteWidth;
		spriteHeight = other.spriteHeight;
		sprite.width = spriteWidth;
		sprite.height = spriteHeight;
		updateUVOnly(new float[]{other.UVLeft, other.UVBottom, other.UVWidth, other.UVHeight});
		loc = other.loc;
		transform.position = other.transform.position;
	}
}
