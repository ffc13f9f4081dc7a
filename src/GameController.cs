/// <summary>
/// Gives access to the scene's game manager.
/// </summary>
public class GameController : Singleton<GameController> {
    public GameManager Manager {
        get {
            return GetComponent<GameManager>();
        }
    }
}
