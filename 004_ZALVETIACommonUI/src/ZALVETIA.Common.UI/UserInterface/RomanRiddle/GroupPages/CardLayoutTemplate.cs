/*
 * Four card layout templates, numbered 0 to 3 in declaration order. The first one is the default.
 */
namespace ZALVETIA.Common.UI.UserInterface.RomanRiddle.GroupPages
{
    public enum CardLayoutTemplate
    {
        Common11Pegasus1Group,

        Common11Pegasus2Group,

        Common12Pegasus1Group,

        Common13ExtraSetGroup
    }
}
