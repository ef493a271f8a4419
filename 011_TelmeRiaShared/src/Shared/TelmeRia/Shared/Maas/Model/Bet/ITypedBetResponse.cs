/*
 * Response contract with a settable Bet of type TypedBetDto.
 */
namespace TelmeRia.Shared.Maas.Model.Bet
{
    public interface ITypedBetResponse
    {
        TypedBetDto Bet { get; set; }
    }
}
