/*
 * Decides whether a spin response triggers Good Fortune. A random roll against the configured
 * probability gates every other check. The ordered checks then accept a free-spins start and
 * reject the rest of free spins. They accept a re-spins start unless the 5-icon respin is active
 * and reject other re-spins responses. Otherwise they accept a win above the bet multiplier or any
 * extra win.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot280.Config.GoodFortune;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot280.GoodFortune;

public class Slot280GoodFortuneCondition<TResponse> : IResponseCondition<TResponse> where TResponse : SpinResponse
{
    private readonly ISlot280GoodFortuneConfig _goodFortuneConfig;
    private readonly IResponseCondition<TResponse> _is5IconsRespinActive;
    private readonly IResponseCondition<TResponse> _is5IconsRespinEnd;
    private readonly IResponseCondition<TResponse> _isFsStart;
    private readonly IResponseCondition<TResponse> _isRsStart;
    private readonly IResponseCondition<TResponse> _isRsRetrigger;
    private readonly IResponseCondition<TResponse> _isFs;
    private readonly IResponseCondition<TResponse> _isRs;
    
    public Slot280GoodFortuneCondition(ISlot280GoodFortuneConfig goodFortuneConfig,
        IResponseCondition<TResponse> is5IconsRespinActive,
        IResponseCondition<TResponse> is5IconsRespinEnd)
    {
        _goodFortuneConfig = goodFortuneConfig;
        _is5IconsRespinActive = is5IconsRespinActive;
        _is5IconsRespinEnd = is5IconsRespinEnd;
        // Only the config and the two 5-icon conditions come from the caller; the other conditions
        // are built here.
        _isFsStart = new Slot280IsFreeSpinsStartCondition<TResponse>();
        _isRsStart = new IsReSpinsStart<TResponse>();
        _isRsRetrigger = new Slot280IsReSpinsRetriggerCondition<TResponse>();
        _isFs = new IsFreeSpins<TResponse>()
            .Or(new IsFreeSpinsEnd<TResponse>())
            .ToResponseCondition();
        _isRs = new IsReSpins<TResponse>()
            .Or(new IsReSpinsEnd<TResponse>())
            .ToResponseCondition();
    }
    
    public bool IsSatisfied(TResponse current, TResponse previous)
    {
        // A roll at or above Probability rejects at once. Because the roll comes first, even a
        // free-spins start can be turned down.
        if (RandomUtils.Next(0, 100) >= _goodFortuneConfig.Probability)
        {
            return false;
        }

        if (_isFsStart.IsSatisfied(current, previous))
        {
            return true;
        }

        // This check follows the start check, so the first free-spins response still qualifies
        // while later free spins and the free-spins end do not.
        if (_isFs.IsSatisfied(current, previous))
        {
            return false;
        }

        if (_isRsStart.IsSatisfied(current, previous) && !_is5IconsRespinActive.IsSatisfied(current, previous))
        {
            return true;
        }

        // When only one of the two holds, control falls through and the IsRs check below decides.
        if (_isRsRetrigger.IsSatisfied(current, previous) && _is5IconsRespinEnd.IsSatisfied(current, previous))
        {
            return false;
        }

        if (_isRs.IsSatisfied(current, previous))
        {
            return false;
        }
            
        // With a total bet of 10 and MinimalWinMultiplier 5, a win of 51 qualifies but 50 does
        // not, because the comparison is strict.
        if (current.WinAmount > current.GetTotalBet() * _goodFortuneConfig.MinimalWinMultiplier)
        {
            return true;
        }

        if (ExtraWinHelper.IsAnyExtraWin(current.WinType))
        {
            return true;
        }

        return false;
    }
}
