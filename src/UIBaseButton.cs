using UnityEngine;

/// <summary>
/// Base of the game's buttons: a click calls press, which does the button's work while it can be
/// pressed.
/// </summary>
public class UIBaseButton : MonoBehaviour {
    public virtual void Awake(){
    }

    public virtual void Start(){
    }

    public void press(){
        if (canPress())
            doPress();
    }

    protected virtual bool canPress(){
        return gameObject.activeInHierarchy;
    }

    protected virtual void doPress(){
    }
}
