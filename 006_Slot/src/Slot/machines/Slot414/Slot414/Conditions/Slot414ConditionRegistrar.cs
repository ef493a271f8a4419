/*
 * Builds this machine's spin-state conditions and registers each under a string key with an
 * IConditionProvider, where other code fetches them by name; the anticipator factory, for one,
 * reads "IsFreeSpins". Most conditions compare the current SpinResponse with the previous one. The
 * respin-upgrade check instead reads the Slot367 spin and start-game providers directly. Several
 * keys, models and the respin-mode enum are taken from Slot367, so both machines share those
 * names.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot367.Conditions;
using TelmeRia.Slot.Slot.Slot367.Model;

namespace TelmeRia.Slot.Slot.Slot414.Conditions
{
    /// <summary>
    /// Needs all three response providers from its constructor before RegisterConditions runs;
    /// IsRespinUpgrade reads the two Slot367 providers each time it is evaluated.
    /// </summary>
    public class Slot414ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IResponseProvider<Slot367MaasSpinModel> _maasResponseProvider;
        private readonly IResponseProvider<Slot367MaasStartGameModel> _maasStartGameResponseProvider;

        public Slot414ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider,
            IResponseProvider<Slot367MaasSpinModel> maasResponseProvider,
            IResponseProvider<Slot367MaasStartGameModel> maasStartGameResponseProvider)
        {
            _responseProvider = responseProvider;
            _maasResponseProvider = maasResponseProvider;
            _maasStartGameResponseProvider = maasStartGameResponseProvider;
        }
        
        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            // Wrapped with the provider, so it is evaluated against the provider's responses
            // rather than against responses passed in.
            var isScatterAndScattersCondition = new IsScatter<SpinResponse>().WrapWithProvider(_responseProvider);
         
            var isFsCondtion = new IsFreeSpins<SpinResponse>();
            var isRsCondition = new IsReSpins<SpinResponse>();
            // Built from the free-spins and respins conditions it is given, and registered both
            // raw and in a provider-wrapped short form.
            var isRegularCondition = new IsRegularSpin<SpinResponse>(isFsCondtion, isRsCondition);
            // True only on the transition into free spins: a previous response with no free spins
            // and a current one with some, for example previous count 0 and current 10. A null on
            // either side gives false.
            var isFsStartCondition = new ResponseFuncCondition<SpinResponse>((current,
                previous) =>
                previous != null && previous.FreeSpins.Count == 0 && current != null && current.FreeSpins.Count > 0);
            var isFSReTriggerBySpinsCondition = new ResponseFuncCondition<SpinResponse>((current,
                previous) =>
            {
                // Holds whenever the previous response already had free spins and the current
                // count did not drop; previous 3 and current 3 gives true, as does previous 3 and
                // current 5.
                if (previous is { FreeSpins.Count: > 0 })
                {
                    return current.FreeSpins.Count >= previous?.FreeSpins.Count;
                }
                
                return false;
            });
            var isFsEndCondition = new IsFreeSpinsEnd<SpinResponse>().WrapWithProvider(_responseProvider);
            var isRsStartCondition =  new IsReSpinsStart<SpinResponse>().WrapWithProvider(_responseProvider);
            // Registered under the Slot367 key for "respin start or respin", so it holds both
            // during respins and on the response that starts them.
            var isRsToFsStartCondition = isRsCondition
                .Or(new IsReSpinsStart<SpinResponse>());
            // A first response with no previous one (for example after a reload) that still
            // carries respins; a null current gives a null comparison, which is false.
            var isRsRecoveryCondition = new ResponseFuncCondition<SpinResponse>((current, previous) => previous == null && current?.ReSpinCount > 0);
            // Negated free-spins-or-respins, so it is satisfied only while neither mode is active.
            var showStartPopupCondition = isFsCondtion
                .Or(isRsCondition)
                .GetInverted()
                .Reduce(
                    current => current,
                    current => null);
            var isRespinUpgradeCondition = new FuncCondition(IsRespinUpgrade);
            
            conditionProvider.RegisterCondition(Slot414ConditionConstants.IsBaseGameMode, isRegularCondition);
            conditionProvider.RegisterCondition("IsRegularSpins",
                isRegularCondition.ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpinsStart",
                isFsStartCondition);
            conditionProvider.RegisterCondition(Slot414ConditionConstants.IsFreeSpinsMode, isFsCondtion);
            conditionProvider.RegisterCondition("IsFreeSpins",
                isFsCondtion.ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpinsReTrigger",
                isFSReTriggerBySpinsCondition);
            conditionProvider.RegisterCondition("IsScatter",
                isScatterAndScattersCondition);
            conditionProvider.RegisterCondition("IsFreeSpinsEnd", isFsEndCondition);
            conditionProvider.RegisterCondition("OnStartCondition",
                new ResponseFuncCondition<SpinResponse>((current, previous) => previous == null)
                    .WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsReSpins", isRsCondition);
            conditionProvider.RegisterCondition("IsReSpinsStart", isRsStartCondition);
            conditionProvider.RegisterCondition(Slot367ConditionConstants.IsRespinStartOrRespin, isRsToFsStartCondition);
            conditionProvider.RegisterCondition("IsReSpinsEnd", new IsReSpinsEnd<SpinResponse>());
            conditionProvider.RegisterCondition("IsReSpinsRecovery", isRsRecoveryCondition);
            // BothLions satisfies both this and the right-side condition below; None counts as
            // left only.
            conditionProvider.RegisterCondition(Slot367ConditionConstants.IsLeftRespinMode,
                new FuncCondition<Slot367.Features.Enums.Slot367RespinMode>(mode =>
                    mode == Slot367.Features.Enums.Slot367RespinMode.None ||
                    mode == Slot367.Features.Enums.Slot367RespinMode.BothLions));
            conditionProvider.RegisterCondition(Slot367ConditionConstants.IsRightRespinMode,
                new FuncCondition<Slot367.Features.Enums.Slot367RespinMode>(mode =>
                    mode == Slot367.Features.Enums.Slot367RespinMode.RightLion ||
                    mode == Slot367.Features.Enums.Slot367RespinMode.BothLions));
            conditionProvider.RegisterCondition("ShowStartPopup",
                showStartPopupCondition);
            conditionProvider.RegisterCondition(Slot367ConditionConstants.IsRespinUpgrade, isRespinUpgradeCondition);
        }
        
        /// <summary>
        /// Starts from the start-game response's mode and count, and lets the previous spin
        /// response override them when one exists. It returns true only if the chosen baseline
        /// still has respins left in a single-side mode (not None, not BothLions) and the current
        /// spin is BothLions. Example: previous RightLion with ReSpinCount 2 and current BothLions
        /// gives true. The same previous with current RightLion gives false.
        /// </summary>
        private bool IsRespinUpgrade()
        {
            var currentSpinResponse = _maasResponseProvider.Current;
            var previousSpinResponse = _maasResponseProvider.Previous;
            var startGameResponse = _maasStartGameResponseProvider.Current;

            var baseRespinMode = Slot367.Features.Enums.Slot367RespinMode.None;
            var reSpinCount = 0;
            
            if (startGameResponse != null)
            {
                baseRespinMode = startGameResponse.RespinMode;
                reSpinCount = startGameResponse.ReSpinCount;
            }
            
            if (previousSpinResponse != null)
            {
                baseRespinMode = previousSpinResponse.RespinMode;
                reSpinCount = previousSpinResponse.ReSpinCount;
            }

            // With neither a previous nor a start-game response there is no baseline, so the
            // result is false; a null current spin also gives false.
            return (previousSpinResponse != null || startGameResponse != null) 
                   && (reSpinCount > 0 && baseRespinMode != Slot367.Features.Enums.Slot367RespinMode.None && baseRespinMode != Slot367.Features.Enums.Slot367RespinMode.BothLions) 
                   && (currentSpinResponse?.RespinMode == Slot367.Features.Enums.Slot367RespinMode.BothLions);
        }
    }
}
