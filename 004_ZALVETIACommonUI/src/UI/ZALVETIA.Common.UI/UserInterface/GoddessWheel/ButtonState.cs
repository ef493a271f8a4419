/*
 * States of the goddess wheel button, from loading and active to timer, maintenance and disabled.
 */
namespace ZALVETIA.Common.UI.UserInterface.GoddessWheel
{
    public enum ButtonState
    {
        Loading,

        Active,

        Timer,

        Maintenance,

        Disabled
    }
}
