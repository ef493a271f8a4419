/*
 * Decorates an inner spin requestor. After the inner request returns, each scatter listed as
 * appearing after the reels stop is swapped back to its FromIcon in the response's view reels, so
 * the returned reels hold the original icons at those positions.
 */
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot383.Model;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot383.SpinRequestor;

public class Slot383SpinRequestor : ISpinRequestor<SpinResponse>
{
    private readonly ISpinRequestor<SpinResponse> _spinRequestor;
    private readonly IResponseProvider<Slot383MaasSpinModel> _spinModel;
    
    public Slot383SpinRequestor(ISpinRequestor<SpinResponse> spinRequestor, IResponseProvider<Slot383MaasSpinModel> spinModel)
    {
        _spinRequestor = spinRequestor;
        _spinModel = spinModel;
    }
    
    
    public async Task<SpinResponse> DoRequest()
    {
        var result = await _spinRequestor.DoRequest();
        // With no scatter model, or no after-stop scatters, the inner response is returned
        // unchanged.
        if (_spinModel.Current?.ScattersIcons == null) return result;
        if (_spinModel.Current.ScattersIcons.ScattersAfterStop.IsNullOrEmpty()) return result;
        foreach (var scatterIndex in _spinModel.Current.ScattersIcons.ScattersAfterStop)
        {
            result.ViewReels.ReplaceIcon(scatterIndex.Key, scatterIndex.Value.FromIcon);
        }

        return result;
    }
}
