/*
 * Counter kinds on the generic payment page: default, timer or multiplier.
 */
namespace ZALVETIA.Common.UI.UserInterface.GenericPaymentPage
{
    public enum CounterType
    {
        Default,
        Timer,
        Multiplier,
    }
}
