/*
 * Sprint is set to -1, so the rest count on from there: Idle is 0 and the default, Speed1 to
 * Speed3 are 1 to 3, and None is 4, not 0.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.Snaps
{
    public enum CharacterSpeed
    {
        Sprint = -1,

        Idle,

        Speed1,

        Speed2,

        Speed3,
        None
    }
}
