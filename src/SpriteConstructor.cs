/*
 * Creates UISprite objects as children of this object and registers each with a SpriteManager; the
 * first instance to initialize becomes the static inst used by the static helpers.
 */
using UnityEngine;

[System.Serializable]
public class SpriteConstructor : MonoBehaviour {
	public SpriteManager SM;
	
	public static SpriteConstructor inst;
	private bool isInited;
	
	public static float screenFact = 96;
	
	public SpriteConstructor() {
		
	}
	
	public virtual void  Awake ()
	{
		InitAll();
	}
	
	public virtual void  forceInit ()
	{
		InitAll();
	}
	
	public virtual void  InitAll (){
		// isInited turns repeated calls into no-ops, so forceInit from another object's Awake and
		// this object's own Awake initialize only once.
		if(!isInited) {
			print("init");
			inst = this;
			if(SM == null) SM = GetComponent(typeof(SpriteManager)) as SpriteManager;
			
			SendMessage("Enable",SendMessageOptions.DontRequireReceiver);
			isInited = true;
		}
	}
	
	public static UISprite iMakeSprite(float[] uvAr) {
		print("make a sprite");
		// Display size is taken straight from the UV width and height, with no division by
		// screenFact.
		return inst.makeSprite(uvAr,new float[]{0,0,uvAr[2],uvAr[3]});
	}
	
	public static UISprite iMakeUISprite(float[] uvAr,float _width,float _height) {
		// Pixel sizes are divided by screenFact; with 96, a 48 by 96 size becomes 0.5 by 1.
		return inst.makeSprite(uvAr,new float[]{0, 0, _width/screenFact, _height/screenFact});
	}
	
	public virtual UISprite createSprite(float[] uvAr,float _width,float _height) {
		return makeSprite(uvAr,new float[]{0, 0, _width/screenFact, _height/screenFact});
	}
	
	public virtual UISprite createSpriteFromQuad(float[] uvAr,float _width,float _height) {
		return makeSprite(uvAr,new float[]{0, 0, _width, _height});
	}
	
	private UISprite makeSprite(float[] uvAr,float[] displayAr) {
		var ourSprite = new GameObject("SpriteClone");
		ourSprite.layer = 8;
		ourSprite.transform.parent = gameObject.transform;
		var ours = ourSprite.AddComponent(typeof(UISprite)) as UISprite;
		
		ours.updateValues(uvAr,displayAr);
		
  		// The UV rectangle is truncated to whole numbers before registration, and the returned
  		// sprite is kept on the UISprite.
  		var newSprite = SM.AddSprite(ourSprite,ours.spriteWidth,ours.spriteHeight,(int)ours.UVLeft,(int)ours.UVBottom,(int)ours.UVWidth,(int)ours.UVHeight,false); //grab this guy
  		ours.sprite = newSprite;
  		Vector3 pos = ourSprite.transform.position;
  		pos.y = ours.spriteX;
  		ourSprite.transform.position = pos;
  		pos = ourSprite.transform.position;
  		pos.x = ours.spriteY;
  		ourSprite.transform.position = pos;
  		pos = ourSprite.transform.position;
  		pos.z = 0;
  		ourSprite.transform.position = pos;
  		
  		return ours;
	}
	
}
