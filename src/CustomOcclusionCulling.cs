/*
 * Hides tagged scenery meshes that the attached camera can't usefully see. Awake collects each
 * MeshRenderer under every object carrying one of validTags, once and without duplicates. Each
 * LateUpdate then enables a renderer only if it is within minDistance of the camera, or is in view
 * and within maxDistance. Objects tagged after Awake are not tracked.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CustomOcclusionCulling: MonoBehaviour {
    [SerializeField]
    private List<string> validTags = new List<string>(new string[]{"Environment"});
    [SerializeField]
    private float minDistance = 50f;
    [SerializeField]
    private float maxDistance = 300f;

    private Camera camera;
    public List<MeshRenderer> renderers;

	void Awake () {
        camera = GetComponent<Camera>();
        renderers = new List<MeshRenderer>();
        foreach (string tag in validTags){
            GameObject[] objects = GameObject.FindGameObjectsWithTag(tag);
            foreach (GameObject obj in objects) {
                MeshRenderer[] _renderers = obj.GetComponentsInChildren<MeshRenderer>();
                foreach (MeshRenderer _renderer in _renderers) {
                    // Keeps a renderer that is found under two tagged objects from being listed
                    // twice.
                    if (_renderer != null && !renderers.Contains(_renderer)){
                        renderers.Add(_renderer);
                    }
                }
            }
        }
	}

    void LateUpdate(){
        foreach (var _renderer in renderers) {            
            showMesh(_renderer, isSeenByMainCamAndIsInDistanceFromTarget(_renderer.transform, maxDistance, minDistance));
        }
    }

    public void showMesh(MeshRenderer renderer, bool show = true){
        if(renderer != null){
            renderer.enabled = show;
            // Also toggles renderers on the target's own children.
            foreach(Transform child in renderer.transform){
                MeshRenderer _renderer = child.GetComponent<MeshRenderer>();
                if(_renderer != null)
                    _renderer.enabled = show;
            }
        }
    }

    public bool isSeenByMainCamAndIsInDistanceFromTarget(Transform target, float maxDistance, float minDistance){
        // Example with the defaults: a mesh 40 units away shows even behind the camera, one 200
        // units away shows only when in view, and one 350 units away is hidden.
        return Vector3.Distance(target.position, transform.position) <= minDistance || (isSeenByMainCamera(target) && Vector3.Distance(target.position, transform.position) <= maxDistance); 
    }

    private bool isSeenByMainCamera(Transform target){
        Vector3 point = camera.WorldToViewportPoint(target.position);
        // Viewport x and y in 0..1 mean the point is on screen, and z > 0 means it is in front of
        // the camera.
        return point.x >= 0f && point.x <= 1f && point.y >= 0f && point.y <= 1f && point.z > 0f;
    }
}
