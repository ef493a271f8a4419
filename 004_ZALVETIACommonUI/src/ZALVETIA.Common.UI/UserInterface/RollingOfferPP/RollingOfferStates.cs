/*
 * Three offer states with implicit numbering: Before is 0 and the default, After is 1, Lock is 2.
 */
namespace ZALVETIA.Common.UI.UserInterface.RollingOfferPP
{
    public enum RollingOfferStates
    {
        Before, After, Lock

    }
}
