/*
 * Empty class used only as a typed signal.
 */
namespace Slots.Common.Events.Vault2
{
    public class Vault2IntroductionPopupEvent
    {
    }
}
