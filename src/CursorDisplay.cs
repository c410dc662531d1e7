/*
 * Draws a texture that follows the mouse in place of the hidden system pointer. showHand and
 * showArrow swap the image and the offset from the pointer.
 */
using UnityEngine;

[System.Serializable]public class CursorDisplay : MonoBehaviour {
	
	public Texture2D cursor;
	public Texture2D link;
	public Texture2D normal;
	
	
	private float xloc;
	private float yloc;
	
	
	public void Start () {
		
		DontDestroyOnLoad(this);
		
		showArrow();
	
	}
	
	public void showHand(){
		Screen.showCursor = false;
		cursor = link;
		xloc = 30;
		yloc = 10;
	}
	public void showArrow(){
		Screen.showCursor = false;
		cursor = normal;
		xloc = 32;
		yloc = 32;
	}
	
	public void OnGUI(){
		// Mouse y counts up from the bottom of the screen, but GUI rects count down from the top,
		// so y is flipped using Screen.height.
		GUI.Label (new Rect (Input.mousePosition.x - xloc, Screen.height - Input.mousePosition.y - yloc, 100, 100), cursor);
	}
	
	
	
}
