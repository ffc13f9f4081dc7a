using UnityEngine;

/// <summary>
/// The bills the player collects: its children.
/// </summary>
public class BillsSpawner : MonoBehaviour {
    public void showAll(bool show){
        foreach (Transform bill in transform)
            bill.gameObject.SetActive(show);
    }
}
