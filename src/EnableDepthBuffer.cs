/*
 * At startup, requests a depth texture from the attached camera when enabled.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class EnableDepthBuffer : MonoBehaviour {

	public bool enable = true;

	void Start () {
		Set ();
	}

	void Set(){
		if(enable){
			Camera cam = GetComponent<Camera> ();
			// The OR keeps other requested modes.
			cam.depthTextureMode |= DepthTextureMode.Depth;
		}
	}
}
