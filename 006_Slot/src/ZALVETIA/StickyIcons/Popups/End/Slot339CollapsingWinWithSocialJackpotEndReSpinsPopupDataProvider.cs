/*
 * Fills the end-of-re-spins popup from the current spin response: the collapsing win, plus the
 * social jackpot win when the communal jackpot feature is present, and the total number of
 * re-spins.
 */
using System;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.Popups.End;

public class Slot339CollapsingWinWithSocialJackpotEndReSpinsPopupDataProvider : IEndReSpinsPopupDataProvider
{
    private readonly IResponseProvider<SpinResponse> _responseProvider;

    public Slot339CollapsingWinWithSocialJackpotEndReSpinsPopupDataProvider(IResponseProvider<SpinResponse> responseProvider)
    {
        _responseProvider = responseProvider;
    }

    public EndReSpinPopupDto GetPopupData()
    {
        var collapsingWin = _responseProvider.Current.CollapsingWinAmount;

        if (_responseProvider.Current.IsFeatureExists("COMMUNAL_JACKPOT_FEATURE"))
        {
            var socialJackpotFeature = _responseProvider.Current.GetSocialJackpotFeature();
            // The jackpot win is floored before the cast, so 1200 plus 35.7 gives 1235.
            collapsingWin += (long)Math.Floor(socialJackpotFeature.JackpotWin);
        }

        return new EndReSpinPopupDto(collapsingWin, _responseProvider.Current.TotalReSpins);
    }
}
