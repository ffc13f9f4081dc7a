using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the game scene once the loader scene starts.
/// </summary>
public class GameLoaderManager : MonoBehaviour {
    [SerializeField]
    private string gameSceneName;

    public virtual void Start(){
        SceneManager.LoadScene(gameSceneName);
    }
}
