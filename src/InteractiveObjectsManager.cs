/*
 * Each LateUpdate shows or hides every RepositionableObject found at Awake, based on its distance
 * to the player and whether the camera sees it. Hide-when-far objects that haven't been hit are
 * deactivated entirely; all others only have their meshes toggled.
 */
using UnityEngine;

public class InteractiveObjectsManager: MonoBehaviour {
    private RepositionableObject[] objects;
    private Transform player;

    public float minDistance = 50f;
    public float maxDistance = 300f;

    void Awake(){
        objects = FindObjectsOfType<RepositionableObject>();
        player = Singleton<GameController>.Instance.Manager.Player.transform;
    }

    void LateUpdate(){
        foreach (var obj in objects) {
            if(obj.HideWhenSoFar && !obj.Collisioned){
                obj.gameObject.SetActive(obj.isSeenByMainCamAndIsInDistanceFromTarget(player, maxDistance, minDistance));
            }else{
                obj.showMesh(obj.isSeenByMainCamAndIsInDistanceFromTarget(player, maxDistance, minDistance));
            }
        }
    }
}
