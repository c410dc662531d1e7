/*
 * Draws a text string as one UISprite per glyph from a TextManager atlas, laid out from screenLoc
 * and aligned left, right or center, optionally with a trigger collider sized to the text for
 * touch pickup. When useAwake is set, Awake initializes the SpriteConstructor and renders;
 * updateText re-renders later. Sprites are pooled in mySprites and reused across renders, never
 * destroyed.
 */
using UnityEngine;

[System.Serializable]
public class TextChunk : MonoBehaviour {
	private bool activated;
	public TextManager manager;
	public string displayText;
	public Vector2 screenLoc;
	public float charScale;
	public int maxChars;
	public float kerning;
	public SpriteConstructor spriteConstructor;
	public TextChunkAlign align;
	public HashArray mySprites;
	
	private UISprite[] letterArray;
	
	public bool isInteractive;
	public string sceneAction;
		
	private BoxCollider collisionBox;

	public bool useAwake;


	public TextChunk() {
		displayText = string.Empty;
		screenLoc = new Vector2(0,0);
		charScale = 1;
		maxChars = 20;
		align = TextChunkAlign.LEFT;
		mySprites = new HashArray();
		sceneAction = "MainMenu";

		useAwake = true;
	}

	public virtual void  Awake (){
		if(useAwake) {
			if(spriteConstructor == null) {
				print("was null");
				// The constructor is looked up on the manager's object, so manager must be
				// assigned when spriteConstructor is left empty.
				spriteConstructor = (SpriteConstructor) manager.gameObject.GetComponent(typeof(SpriteConstructor));
			}
			spriteConstructor.forceInit();
			// setInteractive runs before renderText because renderText sizes collisionBox when
			// isInteractive is set.
			if(isInteractive) setInteractive();
			print("use awake");
			renderText();
		}
	}
	
	public virtual void  setInteractive (){
		isInteractive = true;
		Component col = gameObject.GetComponent(typeof(BoxCollider));
		// An existing BoxCollider is reused instead of adding a second one.
		if(col == null) collisionBox = (gameObject.AddComponent(typeof(BoxCollider)) as BoxCollider); 
		else collisionBox = (gameObject.GetComponent(typeof(BoxCollider)) as BoxCollider);
		collisionBox.isTrigger = true;
	}
	
	public virtual void  renderText (){
		var myText = displayText;
		var myTextLength = myText.Length;
		var myArray = manager.getUVArray(myText);
		var charX = screenLoc.x;
		var totalOffset = 0f;
		UISprite mySprite = null;
		var i = 0;
		float totalYOffset = 0;
		var actualOffset = 0f;
		for(i = 0; i < myArray.Length; i = i + 1) {
			if(manager.isValid(myArray[i])) {
				var myQuad = manager.getQuad(myArray[i]);
				var rectUV = manager.getRectUV(myArray[i]);
				
				// A sprite is created only when the pool holds fewer than i + 1 entries; otherwise
				// the pooled one just gets new UVs.
				if(mySprites.length < i + 1) {
					mySprite = spriteConstructor.createSprite(rectUV,rectUV[2] * charScale,rectUV[3] * charScale);
					mySprites.Add(mySprite);
				} else {
					mySprite = mySprites.Get(i) as UISprite;
					mySprite.updateUVOnly(rectUV);
				}
				var myKern = manager.letterSpace(myArray[i]) * charScale;
				// The pen advances by the glyph's scaled letterSpace plus kerning; the collider
				// width grows by the same scaled space divided by 83, without kerning.
				actualOffset = actualOffset + myKern / 83;
				// Each glyph is positioned half a scaled letter width and half a scaled letter
				// height past the pen position.
				mySprite.setLoc(charX + manager.letterWidth * charScale * .5f,screenLoc.y + manager.letterHeight * charScale * .5f);
				charX = charX + myKern + kerning;
				totalOffset = totalOffset + myKern + kerning;
			} else {
				// Characters outside the atlas, such as a space, draw nothing and advance half a
				// scaled letter width plus kerning.
				charX = charX + manager.letterWidth * charScale * .5f + kerning;
				totalOffset = totalOffset + manager.letterWidth * charScale * .5f + kerning;
			}
			//assign total offset
			totalYOffset = manager.letterHeight * charScale / 96;
		}
		var ourOffset = 0f;
		if(isInteractive) collisionBox.size = new Vector3(actualOffset,totalYOffset,.1f);
		Vector3 boxCenter;
		switch(align) {
			case TextChunkAlign.LEFT:
				if(isInteractive) {
					collisionBox.center = new Vector3(actualOffset/2,0,0);
					boxCenter = collisionBox.center;
					// The center shifts by (screenLoc - (512, 384)) / 96 with y flipped, then down
					// half the text height. Example: screenLoc (608, 384) moves x by 1 and y by
					// -totalYOffset/2.
					boxCenter.x = boxCenter.x + (screenLoc.x - 512) / 96;
					boxCenter.y = boxCenter.y + -(screenLoc.y-384) / 96 - totalYOffset/2;
					collisionBox.center = boxCenter;
				}
				break;
			case TextChunkAlign.RIGHT:
				if(isInteractive) {
					collisionBox.center = new Vector3(-actualOffset/2,0,0);
					boxCenter = collisionBox.center;
					boxCenter.x = boxCenter.x + (screenLoc.x - 512) / 96;
					boxCenter.y = boxCenter.y + -(screenLoc.y-384) / 96 - totalYOffset/2;
					collisionBox.center = boxCenter;
				}
				// Right alignment shifts every pooled sprite up to the text length left by the
				// total advance; center alignment below shifts by half of it.
				ourOffset = -totalOffset;
				for(i = 0; i < myTextLength; i = i + 1) {
					mySprite = mySprites.Get(i) as UISprite;
					if(mySprite != null) {
						mySprite.setLoc(mySprite.loc.x + ourOffset,mySprite.loc.y);
					}
				}
				break;
			case TextChunkAlign.CENTER:
				if(isInteractive) {
					collisionBox.center = new Vector3(.0f,0,0);
					boxCenter = collisionBox.center;
					boxCenter.x = boxCenter.x + (screenLoc.x - 512) / 96;
					boxCenter.y = boxCenter.y + -(screenLoc.y-384) / 96 - totalYOffset/2;
					collisionBox.center = boxCenter;
				}
				ourOffset = -totalOffset/2;
				for(i = 0; i < myTextLength; i = i + 1) {
					mySprite = mySprites.Get(i) as UISprite;
					if(mySprite != null) {
						mySprite.setLoc(mySprite.loc.x + ourOffset,mySprite.loc.y);
					}
				}
				break;
		}
	}
	
	public virtual void firstUpdate(string str) {
		displayText = str;
		renderText();
	}
	
	public virtual void  updateText (string str){
			// Old glyphs are parked far off-screen first so sprites the new, shorter text does not
			// reuse stay hidden; firstUpdate skips this step.
			wipeSprites();
			displayText = str;
			renderText();
	}
	
	public virtual void  wipeSprites (){
		var len = mySprites.length;
		if(len > 0) {
			for(var i = 0; i < len; i = i+1) {
				var  mySprite = mySprites.Get(i) as UISprite;
				if(mySprite != null) {
					mySprite.setLoc(-100000,-10000);
				}

			}
		}
	}
	
	public virtual void grabThisObject (GameObject rayCastManager){
		if(!activated)
			rayCastManager.SendMessage("performPickUp",gameObject);
	}
	
	public virtual void onBeginTouch (InteractionObject io){
	}
	
	public virtual void deActivate() {
		activated = false;
	}
	
	public virtual void onMoveTouch (InteractionObject io){
	}
	
	public virtual void onStationaryTouch (InteractionObject io){
	}
	
	
	public virtual void onEndTouch (InteractionObject io){
		print("button end");
	}
	
	public virtual void onCancelTouch (InteractionObject io){
		print("button cancel");
	}
	

}
