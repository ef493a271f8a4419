/*
 * Contract for objects exposing a readable and writable float angle.
 */
namespace ZALVETIA.Common.UserInterface.DailyBonus
{
    public interface IRotateable
    {
        float Angle { get; set; }
    }
}
