/*
 * Registers the named conditions for Slot367 game flow, built from three response providers. These
 * are the spin responses and the MAAS spin and start-game models. Most conditions compare the
 * current response (c) with the previous one (p) to find the start, retrigger or end of free spins
 * and respins. The two respin-mode conditions test a Slot367RespinMode value. IsRespinUpgrade
 * reads the providers directly when it is evaluated.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using TelmeRia.Slot.Slot.Slot367.Model;

namespace TelmeRia.Slot.Slot.Slot367.Conditions
{
    public class Slot367ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IResponseProvider<Slot367MaasSpinModel> _maasResponseProvider;
        private readonly IResponseProvider<Slot367MaasStartGameModel> _maasStartGameResponseProvider;

        public Slot367ConditionRegistrar(
            IResponseProvider<SpinResponse> responseProvider,
            IResponseProvider<Slot367MaasSpinModel> maasResponseProvider,
            IResponseProvider<Slot367MaasStartGameModel> maasStartGameResponseProvider)
        {
            _responseProvider = responseProvider;
            _maasResponseProvider = maasResponseProvider;
            _maasStartGameResponseProvider = maasStartGameResponseProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            var isScatter = new IsScatter<SpinResponse>().WrapWithProvider(_responseProvider);
            var isFreeSpins = new IsFreeSpins<SpinResponse>();
            // Regular spins are built from the free-spins and respins checks. The same instance is
            // registered as both IsBaseGame and IsRegularSpins.
            var isRegularSpins = new IsRegularSpin<SpinResponse>(isFreeSpins, new IsReSpins<SpinResponse>()).ToWrappedShortCondition(_responseProvider);
            // True only when the previous response had zero free spins and the current one has
            // more than zero. It is false when there is no previous response.
            var isFreeSpinsStart = new ResponseFuncCondition<SpinResponse>(
                (c, p) => p != null && p.FreeSpins.Count == 0 && c != null && c.FreeSpins.Count > 0);
            // Needs a previous free spin count above zero and a current count at least as large.
            // For example, 3 then 5 is true, 3 then 3 is true, and 3 then 2 is false.
            var isFreeSpinsReTrigger = new ResponseFuncCondition<SpinResponse>((c, p) => p != null && p.FreeSpins.Count > 0 && c.FreeSpins.Count >= p?.FreeSpins.Count);
            var isFreeSpinsEnd = new IsFreeSpinsEnd<SpinResponse>().WrapWithProvider(_responseProvider);
            var isReSpins = new IsReSpins<SpinResponse>();
            var isReSpinsStart = new IsReSpinsStart<SpinResponse>().WrapWithProvider(_responseProvider);
            // True when respins are either running or starting.
            var isRespinStartOrRespin = isReSpins.Or(new IsReSpinsStart<SpinResponse>());
            var isReSpinsEnd = new IsReSpinsEnd<SpinResponse>();
            // True only when there is no previous response and the current one already has respins
            // left, such as the first response after loading into an unfinished respin round.
            var isReSpinsRecovery = new ResponseFuncCondition<SpinResponse>((c, p) => p == null && c?.ReSpinCount > 0);
            // The inverse of "free spins or respins", so it holds only in regular play.
            var showStartPopup = isFreeSpins.Or<SpinResponse, SpinResponse>(isReSpins).GetInverted<SpinResponse, SpinResponse>().Reduce(c => c, c => null);
            var isRespinUpgrade = new FuncCondition(IsRespinUpgrade);
        
            conditionProvider.RegisterCondition("IsBaseGame", isRegularSpins);
            conditionProvider.RegisterCondition("IsRegularSpins", isRegularSpins);
            conditionProvider.RegisterCondition("IsFreeSpinsStart", isFreeSpinsStart);
            conditionProvider.RegisterCondition("IsFreeSpins",
                isFreeSpins.ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpinsReTrigger", isFreeSpinsReTrigger);
            conditionProvider.RegisterCondition("IsScatter", isScatter);
            conditionProvider.RegisterCondition("IsFreeSpinsEnd", isFreeSpinsEnd);
            conditionProvider.RegisterCondition("OnStartCondition",
                new ResponseFuncCondition<SpinResponse>((c, p) => p == null).WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsReSpins", isReSpins);
            conditionProvider.RegisterCondition("IsReSpinsStart", isReSpinsStart);
            conditionProvider.RegisterCondition("IsReSpinsEnd", isReSpinsEnd);
            conditionProvider.RegisterCondition("IsReSpinsRecovery", isReSpinsRecovery);
            
            // The left mode holds for None or BothLions, and the right mode holds for RightLion or
            // BothLions. BothLions therefore satisfies both.
            conditionProvider.RegisterCondition(
                Slot367ConditionConstants.IsLeftRespinMode,
                new FuncCondition<Slot367RespinMode>(mode => mode == Slot367RespinMode.None || mode == Slot367RespinMode.BothLions));
            conditionProvider.RegisterCondition(
                Slot367ConditionConstants.IsRightRespinMode,
                new FuncCondition<Slot367RespinMode>(mode => mode == Slot367RespinMode.RightLion || mode == Slot367RespinMode.BothLions));
            conditionProvider.RegisterCondition("ShowStartPopup", showStartPopup);
            conditionProvider.RegisterCondition(Slot367ConditionConstants.IsRespinUpgrade, isRespinUpgrade);
            conditionProvider.RegisterCondition(Slot367ConditionConstants.IsRespinStartOrRespin, isRespinStartOrRespin);
        }
        
        /// <summary>
        /// Detects a move into BothLions from a one-lion respin mode while respins were still left.
        /// Example: previous response RightLion with ReSpinCount 2 and current BothLions gives
        /// true, while a previous BothLions or a ReSpinCount of 0 gives false.
        /// </summary>
        private bool IsRespinUpgrade()
        {
            var current = _maasResponseProvider.Current;
            var previous = _maasResponseProvider.Previous;
            var spinStart = _maasStartGameResponseProvider.Current;
            
            var mode = Slot367RespinMode.None;
            var reSpinCounter = 0;
        
            if (spinStart != null)
            {
                mode = spinStart.RespinMode;
                reSpinCounter = spinStart.ReSpinCount;
            }
        
            // The previous spin overrides the start-game values, so the start-game state counts
            // only before the first spin.
            if (previous != null)
            {
                mode = previous.RespinMode;
                reSpinCounter = previous.ReSpinCount;
            }
        
            // With no earlier state to compare against, it cannot count as an upgrade.
            if (previous == null && spinStart == null)
                return false;
        
            if (reSpinCounter <= 0
                || mode == Slot367RespinMode.None
                || mode == Slot367RespinMode.BothLions)
                return false;
        
            return current != null && current.RespinMode == Slot367RespinMode.BothLions;
        }
    }
}
