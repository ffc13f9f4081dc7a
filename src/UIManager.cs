using UnityEngine;

/// <summary>
/// Opens and closes the game's windows.
/// </summary>
public class UIManager : MonoBehaviour {
    public void close(Component window){
        window.gameObject.SetActive(false);
    }
}
