/*
 * Empty result type used as the wheel popup's result.
 */
namespace ZALVETIA.Common.UI.UserInterface.ExternalBonusGame
{
    public class ExternalBonusGameScreenResult
    {
    }
}
