/*
 * Where a Vault2 purchase started: the screen (0) or a tooltip (1).
 */
namespace Slots.Common.Events.Vault2
{
    public enum Vault2BuySource
    {
        Screen = 0,
        Tooltip = 1,
    }
}
