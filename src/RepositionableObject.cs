/*
 * A physics prop that can be knocked around and later put back. A collision with an object whose
 * tag is in tags records that object as the target. Once the prop is off screen and at least
 * distanceToReset from the target, it returns to its Awake position and rotation, stops moving,
 * shows its meshes again and counts the reset. InteractiveObjectsManager reads HideWhenSoFar and
 * Collisioned to decide whether to deactivate the prop or only hide its meshes.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(Rigidbody))]
public class RepositionableObject: MonoBehaviour {
    [SerializeField]
    private List<string> tags;
    [SerializeField]
    private bool hideWhenSoFar = true;
    [SerializeField]
    private float distanceToReset = 100f;
    private Vector3 initialPos;
    private Quaternion initialRot;
    private Transform target;
    private Rigidbody rigidbody;
    private int respositionedTimes;
    private bool collisioned;

    public int RespositionedTimes{
        get{
            return respositionedTimes;
        }
    }
    public bool Collisioned{
        get{
            return collisioned;
        }
    }
    public bool HideWhenSoFar
    {
        get{
            return hideWhenSoFar;
        }
    }

    void Awake () {
        collisioned = false;
        respositionedTimes = 0;
        initialPos = transform.position;
        initialRot = transform.rotation;
        rigidbody = GetComponent<Rigidbody>();
        rigidbody.velocity = Vector3.zero;
	}

    void Update(){
        // With no target, meaning before any matching hit or after a reset, the prop never resets.
        if (target != null && !isSeenByMainCamera() && Vector3.Distance(transform.position, target.position) >= distanceToReset) {
            reset();
        }
    }

    void OnCollisionEnter(Collision col){
        // Only the latest matching hit becomes the target; an empty tags list turns tracking off.
        if (tags.Count > 0 && tags.Contains(col.gameObject.tag)){
            collisioned = true;
            target = col.transform;
        }
    }

    private void reset(){
        collisioned = false;
        respositionedTimes++;
        target = null;
        rigidbody.velocity = Vector3.zero;
        rigidbody.angularVelocity = Vector3.zero;
        transform.rotation = initialRot;
        transform.position = initialPos;
        // The meshes may have been hidden while the prop was far, so they are shown again here.
        showMesh();
    }

    private bool isSeenByMainCamera(){
        Vector3 point = Camera.main.WorldToViewportPoint(transform.position);
        return point.x >= 0f && point.x <= 1f && point.y >= 0f && point.y <= 1f && point.z > 0f;
    }

    public bool isSeenByMainCamAndIsInDistanceFromTarget(Transform tempTarget, float maxDistance, float minDistance){
        // Because && binds tighter than ||, a near prop always shows and a far prop shows only
        // when in view and within maxDistance.
        return Vector3.Distance(transform.position, tempTarget.position) <= minDistance || isSeenByMainCamera() &&
        Vector3.Distance(transform.position, tempTarget.position) <= maxDistance; 
    }

    public void showMesh(bool show = true){
        MeshRenderer renderer = transform.GetComponent<MeshRenderer>();
        if(renderer != null)
            renderer.enabled = show;
        foreach(Transform child in transform){
            MeshRenderer _renderer = child.GetComponent<MeshRenderer>();
            if(_renderer != null)
                _renderer.enabled = show;
        }
    }
}
