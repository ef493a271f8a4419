/*
 * Calls for a scroll's dot indicator: hide a dot, hide or show the active dot, and activate.
 */
namespace ZALVETIA.Common.UI.UserInterface.SkinSpin
{
    public interface IDotScrollReflection
    {
        void DotDisappear();

        void ActiveDotDisappear();

        void ActiveDotAppear();
        void Activate();
    }
}
