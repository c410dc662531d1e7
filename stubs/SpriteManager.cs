// Stand-in for the sprite-batching SpriteManager script that SpriteConstructor calls: it keeps each
// sprite's size and atlas cell and draws nothing.
using UnityEngine;

public class SpriteManager : MonoBehaviour {
	public Sprite AddSprite(GameObject client, float width, float height, int leftPixelX, int bottomPixelY, int pixelWidth, int pixelHeight, bool billboarded) {
		Sprite sprite = new Sprite();
		sprite.client = client;
		sprite.width = width;
		sprite.height = height;
		sprite.leftPixelX = leftPixelX;
		sprite.bottomPixelY = bottomPixelY;
		sprite.pixelWidth = pixelWidth;
		sprite.pixelHeight = pixelHeight;
		sprite.billboarded = billboarded;
		return sprite;
	}
}

// One sprite: the object it follows, its size in world units and its atlas cell in pixels.
public class Sprite {
	public GameObject client;
	public float width, height;
	public int leftPixelX, bottomPixelY, pixelWidth, pixelHeight;
	public bool billboarded;
}
