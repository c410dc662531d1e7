/*
 * Glyph atlas for TextChunk: letters gives each character its glyph index, factors holds a
 * matching '|'-separated width ratio per glyph, and MakeUVRects cuts the texture into a grid of
 * letterWidth by letterHeight cells in that index order. Characters not in letters map to -1,
 * which isValid rejects.
 */
using UnityEngine;

[System.Serializable]
public class TextManager : QuadManager {
	private Rect[] uvRects;
	private float[] widthPer;
	
	public string letters;

	public string factors;
	private string[] numbers;
	public TextManager() : base () {
		letters = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789!@%?+=',.";
		factors = "0.58|0.62|0.58|0.68|0.62|0.56|0.7|0.62|0.32|0.62|0.58|0.3|0.88|0.68|0.64|0.68|0.68|0.54|0.64|0.6|0.68|0.68|0.88|0.6|0.68|0.66|0.66|0.58|0.62|0.64|0.58|0.58|0.7|0.64|0.58|0.62|0.58|0.58|0.88|0.72|0.72|0.6|0.7|0.6|0.58|0.68|0.68|0.7|0.9|0.62|0.66|0.64|0.7|0.3|0.62|0.6|0.74|0.62|0.72|0.64|0.64|0.66|0.3|0.58|0.64|0.66|0.68|0.54|0.3|0.46|0.38";
	}
	
	public virtual void Awake (){
		var chunks	 = gameObject.GetComponentsInChildren(typeof(TextChunk),true);
		foreach (var chunk in chunks) {
			// The true argument includes inactive TextChunk objects, so each one is activated and
			// gets its Awake.
			chunk.gameObject.active = true;
		}
	}
	
	public override void Start (){
		base.Start();
	}
	
	public override void MakeUVRects (){
		numbers = factors.Split('|');
		var numChars = letters.Length;
		uvRects = new Rect[numChars];
		uvQuads = new UVQuad[numChars];
		widthPer = new float[numChars];
		var charNum = 0;
		var charX = 0;
		var charY = 0;
		// Cells are filled row by row, so index k sits in row k / cols and column k % cols; rows *
		// cols must not exceed letters.Length, or the arrays overflow.
		for (var rowNum = 0; rowNum < rows; rowNum++) {
			for (var colNum = 0; colNum < cols; colNum++) {
				charX = (int) (colNum * letterWidth);
				charY = (int) (rowNum * letterHeight);
				uvRects[charNum] = new Rect(charX,charY,letterWidth,letterHeight);
				uvQuads[charNum] = new UVQuad();
				uvQuads[charNum].updateQuadFromRect(uvRects[charNum],textureSize);
				charNum++;
			}
		}
		madeRects = true;
	}
	
	public override float letterSpace(int id) {
		// numbers is filled only by MakeUVRects, so it must have run first. Example: letterWidth
		// 50 and ratio 0.58 give 29. InvariantCulture keeps the dot parsing the same in every
		// locale.
		var ratio = float.Parse(numbers[id], System.Globalization.CultureInfo.InvariantCulture);
		
		return (letterWidth * ratio);
	}
	
	public override float getLetterPercent (string str){
		forceUVRects();
		// Only the first character is used; empty strings throw and unknown characters get the
		// half-letter gap that renderText leaves for them.
		var charVal = letters.IndexOf(str[0]);
		if (!isValid(charVal)) return .5f;
		return float.Parse(numbers[charVal], System.Globalization.CultureInfo.InvariantCulture);
	}
	
	public override float[] getRectUV (int id) {
		float[] returnAr = new float[4];
		var r = uvRects[id];
		// Returned in the order x, y, width, height, the form TextChunk passes on to
		// SpriteConstructor.createSprite.
		returnAr[0] = r.x;
		returnAr[1] = r.y;
		returnAr[2] = r.width;
		returnAr[3] = r.height;
		return returnAr;
	}
	
	public override int[] getUVArray (string str){
		var strLength = str.Length;
		var returnArray = new int[strLength];
		for (var i = 0; i < strLength; i++) {
			var letterId = letters.IndexOf(str[i]);
			returnArray[i] = letterId;
		}
		
		return returnArray;
		
	}
	
	public override UVQuad getLetterQuad(string str) {
		UVQuad retQuad = null;
		
		var charVal = letters.IndexOf(str[0]);
		if (isValid(charVal)) retQuad = uvQuads[charVal];
		
		return retQuad;
	}
	
	public override UVQuad[] getLetterQuads(string str) {
		var strLength = str.Length;
		var retQuad = new UVQuad[strLength];
		
		for(var i = 0; i < strLength; i++) {
			var charVal = letters.IndexOf(str[i]);
			// Entries for characters outside letters stay null.
			if (isValid(charVal)) retQuad[i] = uvQuads[charVal];
		}
		
		return retQuad;
	}
	
	public override UVQuad getQuad(int id) {
		forceUVRects();
		return uvQuads[id];
	}
	
	public override bool isValid (int i){
		//this is not safe. Its hacky to say a space is not valid, and therfor gets skipped by all of this.
		return (i >= 0 && i < letters.Length);
	}
}
