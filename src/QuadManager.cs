using UnityEngine;

/// <summary>
/// Cuts a square texture into a grid of rows by cols cells of letterWidth by letterHeight pixels;
/// subclasses say what each cell holds.
/// </summary>
[System.Serializable]public abstract class QuadManager : MonoBehaviour {
	public int rows = 7;
	public int cols = 10;
	public float letterWidth = 64;
	public float letterHeight = 64;
	public float textureSize = 1024;
	public UVQuad[] uvQuads;
	public bool madeRects = false;
	
	public virtual void Start (){
		forceUVRects();
	}
	
	/// <summary>
	/// Builds the rects on first use only.
	/// </summary>
	public void forceUVRects(){
		if (!madeRects){
			MakeUVRects();
		}
	}
	
	public abstract void MakeUVRects ();
	public abstract float letterSpace (int id);
	public abstract float getLetterPercent (string str);
	public abstract float[] getRectUV (int id);
	public abstract int[] getUVArray (string str);
	public abstract UVQuad getLetterQuad (string str);
	public abstract UVQuad[] getLetterQuads (string str);
	public abstract UVQuad getQuad (int id);
	public abstract bool isValid (int i);
}
