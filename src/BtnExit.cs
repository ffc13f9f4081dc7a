/*
 * A button that quits the application after the base press handling.
 */
using UnityEngine;

public class BtnExit: UIBaseButton
{
    public BtnExit () {}

    protected override void doPress ()
    {
        base.doPress ();
        Application.Quit ();
    }
}
