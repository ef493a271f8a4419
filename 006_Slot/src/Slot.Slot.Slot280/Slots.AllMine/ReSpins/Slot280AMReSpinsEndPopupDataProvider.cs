/*
 * Builds the end-of-re-spins popup data from the current spin response. The data holds the win
 * amount and the response's total re-spin count.
 */
namespace TelmeRia.Slot.Slot.Slot280.Slots.AllMine.ReSpins;

using Core.ReelNetAPI;
using System.Linq;
using Shared.Popups.ReSpins.Data.End;

public class Slot280AMReSpinsEndPopupDataProvider(IResponseProvider<SpinResponse> responseProvider)
    : IEndReSpinsPopupDataProvider
{
    private readonly IResponseProvider<SpinResponse> _responseProvider = responseProvider;

    public EndReSpinPopupDto GetPopupData()
    {
        var response = _responseProvider.Current;

        // Uses the collapsing win when it is above zero, or else the summed Lock It Link rewards,
        // matching the controller's end payout.
        var winAmount = response.CollapsingWinAmount > 0
             ? response.CollapsingWinAmount
             : (long)response.GetLockItLink().Sum(x => x.reward);

        return new EndReSpinPopupDto(
            winAmount,
            response.TotalReSpins);
    }
}
