/*
 * Exposes a read-only TypedBetModel through the BetModel property.
 */
namespace TelmeRia.Shared.Maas.Model.Bet
{
    public interface ITypedBetModel
    {
        TypedBetModel BetModel { get; }
    }
}
