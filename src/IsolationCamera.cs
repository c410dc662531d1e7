/*
 * Static entry points find or create the shared isolation camera, move chosen objects' renderers
 * onto its layer, and switch it on. ResetIsolation restores the layers and switches it off. Each
 * isolated object is kept as an IsolationObject in isolationBin, which remembers the layer to
 * restore. Awake needs a target camera, because it reads targetTransform from it.
 */
using UnityEngine;

/// <summary>
/// Redraws chosen objects alone through a second camera placed at the main camera's pose. The
/// objects are moved onto layer 12, held in isolationLayer.
/// </summary>
[System.Serializable]public class IsolationCamera : MonoBehaviour {

	public Camera targetCamera;
	private Transform targetTransform;
	public Camera isolationCamera;
	private int isolationLayer;
	/// <summary>
	/// Holds one IsolationObject per isolateObject call, so an object that is isolated twice gets
	/// two entries.
	/// </summary>
	public HashArray isolationBin = new HashArray();
	
	public void Awake () {
		isolationLayer = 12;
		
		if (targetCamera == null){
			// Tries an object named _MainCamera first, then the MainCamera tag. The
			// targetTransform line below reads targetCamera, so one of these lookups must succeed.
			findMainCamera();
		}	
		
		
		
		targetTransform = targetCamera.transform;	
		
		if (isolationCamera == null){
			isolationCamera = GetComponent(typeof(Camera)) as Camera;
		}
		// The camera and child renderers start off, so nothing is drawn until activateCamera
		// copies the main camera's pose.
		isolationCamera.enabled = false;
			
		Component[] rendArr;
		rendArr = gameObject.GetComponentsInChildren(typeof(Renderer), true);
		foreach (Component rend in rendArr){
			(rend as Renderer).enabled = false;
		}
	}
	
	public void findMainCamera(){
		GameObject mainCameraGO = GameObject.Find("_MainCamera");
		if (mainCameraGO == null){
			mainCameraGO = GameObject.FindWithTag("MainCamera");	
		}
		
		if (mainCameraGO != null){
			targetCamera = mainCameraGO.GetComponent(typeof(Camera)) as Camera;
		}
	}
	

	
	public void activateCamera(){
		// Only the change from off to on copies the pose. Later calls leave the camera where it
		// was, even if the main camera has moved since.
		if (!isolationCamera.enabled){
			
			isolationCamera.transform.position = targetTransform.position;
			isolationCamera.transform.rotation = targetTransform.rotation;
			
			isolationCamera.enabled = true;
			
			Component[] rendArr;
			rendArr = gameObject.GetComponentsInChildren(typeof(Renderer), true);
			foreach (Component rend in rendArr){
				(rend as Renderer).enabled = true;
			}
		}
	}
	
	public void deActivateCamera(){
		if (isolationCamera.enabled){
			isolationCamera.enabled = false;
			Component[] rendArr;
			rendArr = gameObject.GetComponentsInChildren(typeof(Renderer), true);
			foreach (Component rend in rendArr){
				(rend as Renderer).enabled = false;
			}
		}
	}
	
	public void resetIsolation(){
		if (isolationBin.length > 0){
			int len = isolationBin.length;
			// Each pass takes entry 0, restores its layers and removes it, so after len passes
			// every entry has been handled.
			for (int i = 0; i < len; i ++){
				IsolationObject io = isolationBin.Get(0) as IsolationObject;
				io.resetLayer();
				io.destroy();
				isolationBin.RemoveAt(0);
			}
			
			isolationBin.Clear();
		}
	}
	
	public void isolateObject( GameObject go){
		IsolationObject io = new IsolationObject();
		io.isolate(go, isolationLayer);
		isolationBin.Add(io);
	}
	
	public static void ActivateIsolation( ){
		IsolationCamera isoCam = isoCamera();
		isoCam.activateCamera();
	}
	
	public static void IsolateGameObject( GameObject go){
		IsolationCamera isoCam = isoCamera();
		isoCam.isolateObject(go);
		isoCam.activateCamera();
	}
	
	/// <summary>
	/// Null entries are skipped, and the camera is switched on even when no object was isolated.
	/// </summary>
	public static void IsolateGroup(GameObject[] goList){
		IsolationCamera isoCam = isoCamera();
		foreach (GameObject go in goList){
			if (go != null){
				isoCam.isolateObject(go);
			}
		}
		isoCam.activateCamera();
	}
	
	/// <summary>
	/// Restores the layers before turning the camera off. Both steps act on the shared instance and
	/// create it if it is absent.
	/// </summary>
	public static void ResetIsolation(){
		IsolationCamera isoCam = isoCamera();
		isoCam.resetIsolation();
		isoCam.deActivateCamera();
	}
	
	/// <summary>
	/// Returns the single _IsolationCamera, creating the object or component when missing. A
	/// freshly created object gets its own camera, drawing layer 12 only.
	/// </summary>
	public static IsolationCamera isoCamera(){
		GameObject isoCameraGO = GameObject.Find("_IsolationCamera");
		
		if (isoCameraGO == null){
			isoCameraGO = new GameObject("_IsolationCamera");
			(isoCameraGO.AddComponent(typeof(Camera)) as Camera).cullingMask = 1 << 12;
			isoCameraGO.AddComponent(typeof(IsolationCamera));
		}
		
		IsolationCamera isoCameraComponent = isoCameraGO.GetComponent(typeof(IsolationCamera)) as IsolationCamera;
		if ( isoCameraComponent == null){
			isoCameraComponent = isoCameraGO.AddComponent(typeof(IsolationCamera)) as IsolationCamera;
		}
		
		return isoCameraComponent;
	}

}
