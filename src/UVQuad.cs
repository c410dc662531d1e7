using UnityEngine;

/// <summary>
/// The texture coordinates of one atlas cell's corners, v counted up from the bottom of the texture.
/// </summary>
[System.Serializable]public class UVQuad {

	public Vector2 lowerLeft;
	public Vector2 lowerRight;
	public Vector2 upperLeft;
	public Vector2 upperRight;
	
	/// <summary>
	/// The rect is in pixels from the texture's top left; e.g. (64,0,64,64) on 1024 gives u 0.0625 to 0.125, v 0.9375 to 1.
	/// </summary>
	public void updateQuadFromRect(Rect r, float textureSize){
		float left = r.x / textureSize;
		float right = (r.x + r.width) / textureSize;
		float top = 1 - r.y / textureSize;
		float bottom = 1 - (r.y + r.height) / textureSize;
		lowerLeft = new Vector2(left, bottom);
		lowerRight = new Vector2(right, bottom);
		upperLeft = new Vector2(left, top);
		upperRight = new Vector2(right, top);
	}
}
