using UnityEngine;

public class CheckPoint: MonoBehaviour {

    public void Awake(){

    }

    /// <summary>
    /// Reports to the missions manager when a collider whose parent is tagged Player enters.
    /// </summary>
    public void OnTriggerEnter(Collider col){
        if (col.gameObject.transform.parent != null && col.gameObject.transform.parent.tag.Equals("Player")) {
            Singleton<MissionsManager>.Instance.getCheckPoint();
        }
    }
}
