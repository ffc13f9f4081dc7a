// Stand-in for the native iOS plug-in's result type, which V4VCResult extends.
public class ISN_Result {
    private bool isSucceeded;

    public ISN_Result(bool isSucceeded) {
        this.isSucceeded = isSucceeded;
    }

    public bool IsSucceeded {
        get {
            return isSucceeded;
        }
    }
}
