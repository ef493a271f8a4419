/*
 * Registers the named conditions the game state machine queries, built mostly from the response
 * provider's current and previous spin responses. Re-spin state comes from changes in ReSpinCount.
 * Zero to positive marks the first re-spin, positive to zero the last, non-zero to positive an
 * ongoing round, and a positive count with no previous response a recovery. Further conditions
 * cover free spins, the base game, the start popup and wilds on the view reels.
 */
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot349.Configs;

namespace TelmeRia.Slot.Slot.Slot349.StateMachine
{
    public class Slot349ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot349Config _config;

        public Slot349ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider, Slot349Config config)
        {
            _responseProvider = responseProvider;
            _config = config;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            var isFreeSpins = new IsFreeSpins<SpinResponse>();
            var isReSpins = new IsReSpins<SpinResponse>();
            // Base game is only the inverse of free spins, so it is also true during re-spins.
            var isBaseGame = isFreeSpins.GetInverted();
            // Registered under the name IsReSpins. It needs a previous response with a non-zero
            // count. Example: previous 2 and current 1 gives true, but previous 0 and current 3
            // (the first re-spin) gives false.
            var isReSpinsVirtual = new FuncCondition(() =>
                _responseProvider.Previous != null
                && _responseProvider.Previous.ReSpinCount != 0
                && _responseProvider.Current.ReSpinCount > 0);
            // True only when there is no previous response. Registered as IsReSpinsRecovery.
            var isReSpinsContinuation = new FuncCondition(() =>
                _responseProvider.Previous == null && _responseProvider.Current.ReSpinCount > 0);
            var isFreeSpinsEnd = new IsFreeSpinsEnd<SpinResponse>().WrapWithProvider(_responseProvider);
            var showStartPopup = isFreeSpins.Or(isReSpins)
                .GetInverted()
                .Reduce(c => c, _ => null);
            var firstReSpin = new FuncCondition(() =>
                _responseProvider.Previous != null
                && _responseProvider.Previous.ReSpinCount == 0
                && _responseProvider.Current != null
                && _responseProvider.Current.ReSpinCount > 0);
            // Example: previous 1 and current 0 gives true. A null current response gives false
            // rather than throwing.
            var lastReSpin = new FuncCondition(() =>
                _responseProvider.Previous != null
                && _responseProvider.Previous.ReSpinCount > 0
                && _responseProvider.Current != null
                && _responseProvider.Current.ReSpinCount == 0);
            // Checks every symbol on every view reel against the configured wild icons.
            var isAnyWildOnReels = new FuncCondition(() =>
                _responseProvider.Current.ViewReels.Any(i => i.Any(e => _config.Icons.WildIcons.Contains(e)))
            );
            conditionProvider.RegisterCondition("IsAnyWildOnReels", isAnyWildOnReels);
            conditionProvider.RegisterCondition("IsBaseGame", isBaseGame.ToResponseCondition());
            conditionProvider.RegisterCondition("IsFreeSpinsStart",
                new ResponseFuncCondition<SpinResponse>((c, p) =>
                    c.FreeSpins.Count > 0 && p?.FreeSpins.Count == 0));
            conditionProvider.RegisterCondition("IsFreeSpins", isFreeSpins);
            conditionProvider.RegisterCondition("IsFreeSpinsEnd", isFreeSpinsEnd);
            conditionProvider.RegisterCondition("ShowStartPopup", showStartPopup);
            conditionProvider.RegisterCondition("IsReSpins", isReSpinsVirtual);
            conditionProvider.RegisterCondition("IsFirstReSpin", firstReSpin);
            conditionProvider.RegisterCondition("IsLastReSpin", lastReSpin);
            conditionProvider.RegisterCondition("IsReSpinsRecovery", isReSpinsContinuation);
        }
    }
}
