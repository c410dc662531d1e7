/*
 * Each frame turns ProxyTouch records into InteractionObject sessions on scene objects. A Began
 * touch raycasts through this object's camera against layerMask and sends grabThisObject to the
 * hit object. That object's performPickUp reply opens a session using currentTouch. The other
 * phases go to every session with the same fingerId, and unmatched moves may start a SwipeObject
 * on swipeController. Touches that nothing claimed are returned.
 */
using UnityEngine;

[System.Serializable]public class RayCastManager : MonoBehaviour {
	
	
	/// <summary>
	/// Holds the open sessions, and several may share a fingerId. A session is removed on Ended, on
	/// Canceled, when isFinished is set, or in a frame with no touches.
	/// </summary>
	public UnityScript.Lang.Array interactionObjects = new UnityScript.Lang.Array();
	public string[] particleGroup;
	public GameObject dragObject;
	
	private ProxyTouch currentTouch;
	
	/// <summary>
	/// This is passed to Physics.Raycast as a layer bitmask. At 0 it matches no layer, so no Began
	/// touch grabs anything.
	/// </summary>
	public int layerMask;

	public Vector3 hitPosition = new Vector3(0,0,0);
	public Vector3 hitNormal =  new Vector3(0,1,0);
	
	public bool useScreenSwipes = true;
	public GameObject swipeController;
	
    public void Start () {
       particleGroup = new string[2];
       particleGroup[0] = string.Empty;
       particleGroup[1] = string.Empty; 
    }

	/// <summary>
	/// The engine drives the routing each frame.
	/// </summary>
	public void Update () {
		updateTouch();
	}

	public ProxyTouch[] updateTouch(){
		ProxyTouch[] touches = ProxyTouchManager.DefaultManager().touches(); 
		return updateTouch( touches );
	}

	public ProxyTouch[] updateTouch( ProxyTouch[] theTouches ){
		int i;
		int j;
		int removeLocation = 0;
		InteractionObject io;
		int len = theTouches.Length;
		// When there are no touches at all, every session is told to clear up and is removed. The
		// removal always uses index 0, so the shrinking list stays in range.
		if( len == 0 ){
			j = interactionObjects.length;
			removeLocation = 0; 
			for (i = 0; i < j; i ++){
				io = interactionObjects[removeLocation] as InteractionObject;
				io.clearUpTouch();
				interactionObjects.RemoveAt(removeLocation);
			}
		}
		
		HashArray notAccountedFor = new HashArray();
		if( len > 0 ){
			for( int touchIndex=0; touchIndex < theTouches.Length; touchIndex++){
				bool foundTouch = false;
			
				switch(theTouches[touchIndex].phase){
					case ProxyTouchPhase.Began :
						// This is true whenever the ray hits a collider. Whether a session opens
						// depends on the hit object answering grabThisObject.
						foundTouch = rayGrabItem( theTouches[touchIndex] );
						Debug.Log("BEGIN");
					break;
					case ProxyTouchPhase.Moved :
						bool hadInteraction = false;
						for (i = 0; i < interactionObjects.length; i++){
						 	io = interactionObjects[i] as InteractionObject;
							 if (io.fingerId == theTouches[touchIndex].fingerId){
								hadInteraction = true;
								
								if (io.useCollider == true){
									// Leaving the collider sends lostTouch but keeps the session
									// open, so moving back over it resumes moveTouch.
									bool checkRay = checkItem(theTouches[touchIndex], io);
									if (checkRay){
										io.moveTouch(theTouches[touchIndex]);
									}else{
										io.lostTouch(theTouches[touchIndex]);
									}
								}else{
									io.moveTouch(theTouches[touchIndex]);
								}
								foundTouch = true;
							 }
						}
						if (!hadInteraction){
							float dragged = theTouches[touchIndex].deltaPosition.magnitude ;
							// An unclaimed drag becomes a swipe if it moved more than 15 pixels
							// this frame or if more than 0.5 s has passed since hitTime. For
							// example, a 4-pixel move at 0.7 s qualifies.
							if (dragged > 15 || Time.time - theTouches[touchIndex].hitTime > 0.5f){
								makeSwipeObject( theTouches[touchIndex] );
								// The touch counts as claimed even when makeSwipeObject opens
								// nothing.
								foundTouch = true;
							}
							
						}	
					break;
					
					case ProxyTouchPhase.Stationary :
						for (i = 0; i < interactionObjects.length; i++){
						 	io = interactionObjects[i] as InteractionObject;
							 if (io.fingerId == theTouches[touchIndex].fingerId){
								io.stationaryTouch(theTouches[touchIndex]);
							 	foundTouch = true;
							 }
						}
						
					break;
					
					case ProxyTouchPhase.Ended :
						Debug.Log("ENDED FOR");
						j = interactionObjects.length;
						removeLocation = 0; 
						// removeLocation moves past kept entries only, so removing at that index
						// does not skip the next session. j fixes the number of passes to the
						// starting length.
						for (i = 0; i < j; i ++){
							io = interactionObjects[removeLocation] as InteractionObject;
							if (theTouches[touchIndex].fingerId == io.fingerId ){
								io.endTouch(theTouches[touchIndex]);
								interactionObjects.RemoveAt(removeLocation);
								foundTouch = true;
							}else{
								removeLocation ++;
							}
						}
	
					break;
					
					case ProxyTouchPhase.Canceled :
						j = interactionObjects.length;
						removeLocation = 0; 
						for (i = 0; i < j; i ++){
							io = interactionObjects[removeLocation] as InteractionObject;
							if (theTouches[touchIndex].fingerId == io.fingerId){
								io.cancelTouch(theTouches[touchIndex]);
								interactionObjects.RemoveAt(removeLocation);
								foundTouch = true;
							}else{
								removeLocation ++;
							}
						}
					break;
					
				}
				
				if (!foundTouch){
					notAccountedFor.Add( theTouches[touchIndex]);
					
				}
			}
			removeLocation = 0;
			// Drops sessions whose handlers set isFinished during this frame.
			for (i = 0; i < interactionObjects.length; i++){	
				io = interactionObjects[removeLocation] as InteractionObject;
				if (io.isFinished){
					interactionObjects.RemoveAt(removeLocation);
				}else{
					removeLocation ++;
				}
			}
			
		}
		
		
		int len2 = notAccountedFor.length;
		// Unclaimed touches are handed back to the caller in input order.
		ProxyTouch[] earr = new ProxyTouch[ len2 ];
		for(int eind=0; eind < len2; eind++){
			earr[eind] = notAccountedFor.Get(eind) as ProxyTouch;
		}
		
		notAccountedFor.Clear();		
		return earr;
	}
	public void checkButtonsPress(ProxyTouch evt){
		
	}
	
	public void processTouch (ProxyTouch evt) { 
	
	}
	
	public void makeSwipeObject (ProxyTouch evt){
		// Needs a swipeController and a move of more than one pixel. The session skips collider
		// checks, so it keeps receiving moves anywhere on screen.
		if (swipeController != null && evt.deltaPosition.magnitude > 1){
			InteractionObject io = new SwipeObject();
			io.createIO(evt.fingerId, swipeController);
			io.useCollider = false;
			interactionObjects.Add(io);
			io.beginTouch( evt );
		}
	}
	
	/// <summary>
	/// grabThisObject calls this back during rayGrabItem, so currentTouch, hitPosition and
	/// hitNormal still hold that hit's values.
	/// </summary>
	public void performPickUp(GameObject target){
	  print(target.name);
		
		InteractionObject io = new InteractionObject();
		io.createIO(currentTouch.fingerId, target);
		io.touchNormal = hitNormal;
		io.touchPosition = hitPosition;
		
		io.beginTouch( currentTouch );
		interactionObjects.Add(io);
	}
	
	public bool checkItem(ProxyTouch evt, InteractionObject io){
		// Tests only this session's collider, so other objects in front of it do not block the
		// hit.
		Ray ray = camera.ScreenPointToRay( evt.position);
		RaycastHit hit;
		Collider collider = io.coll;
		if ( collider.Raycast ( ray , out hit , Mathf.Infinity) ) {
			return true;
		}else{
			return false;
		}
		
	}
	
	public bool rayGrabItem ( ProxyTouch evt ){
	
		  Ray ray;
		  RaycastHit hit;
		  
		  ray = this.camera.ScreenPointToRay(evt.position);
		  if (Physics.Raycast (ray, out hit, Mathf.Infinity, layerMask)){
			currentTouch = evt;
			hitPosition = hit.point;
			hitNormal = hit.normal;
			hit.collider.gameObject.SendMessage("grabThisObject", this.gameObject, SendMessageOptions.DontRequireReceiver);
			return true;
		  }else{
			return false;
		  }
	}	
}
