/*
 * Exposes the current spin response's scatter positions, split into those before and those after
 * the reels stop. Both properties read the provider's current model on every access, so they
 * reflect whichever response is current at that moment.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot383.Model;

namespace TelmeRia.Slot.Slot.Slot383.Scatters;

public class Slot383ScatterCoinProvider
{
    private readonly IResponseProvider<Slot383MaasSpinModel> _maasSpinResponseProvider;

    public IDictionary<IconIndex, Slot383ReplacementModel> GetScatterPositionsBeforeStop => 
        _maasSpinResponseProvider.Current.ScattersIcons.ScattersBeforeStop;

    public IDictionary<IconIndex, Slot383ReplacementModel> GetScatterPositionsAfterStop =>
        _maasSpinResponseProvider.Current.ScattersIcons.ScattersAfterStop;

    public Slot383ScatterCoinProvider(IResponseProvider <Slot383MaasSpinModel> maasSpinResponseProvider)
    {
        _maasSpinResponseProvider = maasSpinResponseProvider;
    }
}
