/*
 * Registers three named conditions for Slot313 on the condition provider, so state machine rules
 * and other components can look them up by name.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.AsyncCommunication.Events;
using TelmeRia.Slot.Common.Infra;

namespace TelmeRia.Slot.Slot.Slot313;

public class Slot313ConditionRegistrar : IConditionRegistrar
{
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly ISlotStateProvider _slotStateProvider;

    public Slot313ConditionRegistrar(
        ISlotStateProvider slotStateProvider, 
        IResponseProvider<SpinResponse> responseProvider)
    {
        _slotStateProvider = slotStateProvider;
        _responseProvider = responseProvider;
    }
    
    public void RegisterConditions(IConditionProvider conditionProvider)
    {
        // A fixed false value, so "IsChangingMode" never becomes true.
        conditionProvider.RegisterCondition("IsChangingMode", new ValueCondition(false));
        
        // Evaluated against the current spin response from the response provider.
        conditionProvider.RegisterCondition("IsFreeSpinsEnd",  new IsFreeSpinsEnd<SpinResponse>().WrapWithProvider<SpinResponse>(_responseProvider));
        
        // True only for an extra-win event outside free spins. An extra win during free spins does
        // not count as an extra bonus win.
        conditionProvider.RegisterCondition("IsExtraBonusWin",  new FuncCondition<ExtraWinMessagingWithIdEvent>(e => ExtraWinHelper.IsAnyExtraWin(e.WinType) && !_slotStateProvider.IsFreespins));
    }
}
