/*
 * Three screen size tiers numbered from one, so default zero matches no member.
 */
namespace Slots.Common.Payments.Model
{
    public enum ScreenResolutionType
    {
        Small = 1,
        Medium = 2,
        Big = 3,
    }
}
