/*
 * Adds nothing to UIButtonSimple; it behaves as a plain button.
 */
namespace Assets.FenvilorLib.Unity3D.Pages
{
    public class UIButtonLockable : UIButtonSimple
    {
    }
}
