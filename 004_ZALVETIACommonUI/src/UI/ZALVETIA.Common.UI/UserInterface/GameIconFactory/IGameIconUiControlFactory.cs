/*
 * A factory that tries to create and initialize a UiControl of the requested type from attribute
 * values.
 */
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.GameIconFactory
{
    public interface IGameIconUiControlFactory
    {
        T TryCreateAndInitialize<T>(params object[] attributeValues) where T : UiControl;
    }
}
