/// <summary>
/// Gives access to the scene's UI manager.
/// </summary>
public class UIController : Singleton<UIController> {
    public UIManager Manager {
        get {
            return GetComponent<UIManager>();
        }
    }
}
