/*
 * Builds the named conditions for slot 379 and registers them with a condition provider in one
 * call. The constructor only stores three providers: spin responses, spin models and start-game
 * models. Most conditions are lambdas that read a provider's current or previous response each
 * time they are evaluated, not when they are registered, so results follow whatever those
 * providers hold at that moment. A few reuse one shared free-spins check, inverted or wrapped in
 * different ways. Two combine a spin-model check with a start-game check through Or.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot379.Model;

namespace TelmeRia.Slot.Slot.Slot379.Conditions
{
    public class Slot379ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IResponseProvider<Slot379MaasSpinModel> _maasSpinResponseProvider;
        private readonly IResponseProvider<Slot379MaasStartGameModel> _maasStartGameResponseProvider;

        public Slot379ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider,
            IResponseProvider<Slot379MaasSpinModel> slot379ResponseProvider, 
            IResponseProvider<Slot379MaasStartGameModel> maasStartGameResponseProvider)
        {
            _responseProvider = responseProvider;
            _maasSpinResponseProvider = slot379ResponseProvider;
            _maasStartGameResponseProvider = maasStartGameResponseProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            // Scatter check bound to the spin-response provider, so it is evaluated against that
            // provider's responses.
            ICondition isScatter = new IsScatter<SpinResponse>()
                .WrapWithProvider(_responseProvider);
            
            // Kept unwrapped because it is registered several times below: inverted, wrapped with
            // the provider, and as is.
            var isFreeSpins = new IsFreeSpins<SpinResponse>();
            // True whenever the current spin response carries at least one free spin entry.
            FuncCondition isFreeSpinMode = new(() => _responseProvider.Current.FreeSpins.Count > 0);
            // Only the current response is used here; the previous one is ignored, and a null
            // current gives false.
            ResponseFuncCondition<SpinResponse> isFreeSpinsStart =
                new((current,
                    previous) => current != null && current.FreeSpins.IsBegin);
            // True when the two counters are equal, for example total 10 and current 10; total 10
            // with current 9 gives false.
            FuncCondition isFreeSpinsStartFunc = new(() =>
                _maasSpinResponseProvider.Current.TotalFreeSpinCount == _maasSpinResponseProvider.Current.CurrentFreeSpinCount);
            
            var isFreeSpinsEnd = new IsFreeSpinsEnd<SpinResponse>();
            // Detects the step where the count falls to zero. Previous 1 with current 0 gives
            // true, previous 0 with current 0 gives false, and no previous model gives false.
            FuncCondition isFreeSpinsEndFunc = new(() =>
                _maasSpinResponseProvider.Previous != null &&
                _maasSpinResponseProvider.Current.CurrentFreeSpinCount == 0 &&
                _maasSpinResponseProvider.Previous.CurrentFreeSpinCount > 0);
            // The null-conditional on Current plus the short-circuiting && make this return false
            // before any spin model exists.
            FuncCondition shouldShowShapeGuaranteedPopup = new(() =>
                _maasSpinResponseProvider.Current?.ShapeGuaranteed == true &&
                _maasSpinResponseProvider.Current.TotalFreeSpinCount > 0);
            
            // Holds for every spin model that carries super free spins info, whatever the round.
            FuncCondition isSuperFreeSpins = new(() =>
                _maasSpinResponseProvider.Current?.SuperFreeSpinsInfo != null);
            // Unlike isFreeSpinsStartFunc, this compares the total with the current count plus
            // one: total 10 with current 9 gives true, total 10 with current 10 gives false.
            FuncCondition isSuperFreeSpinsStart = new(() =>
                _maasSpinResponseProvider.Current != null &&
                _maasSpinResponseProvider.Current.SuperFreeSpinsInfo != null &&
                _maasSpinResponseProvider.Current.TotalFreeSpinCount == _maasSpinResponseProvider.Current.CurrentFreeSpinCount + 1);
            // Last spin of a round that is not the final round, for example round 2 of 3. Round 3
            // of 3 is caught by isEndSuperFreeSpins instead, so the two never hold together for
            // the same model.
            FuncCondition isEndSuperFreeSpinsInRound = new(() =>
                _maasSpinResponseProvider.Current != null &&
                _maasSpinResponseProvider.Current.SuperFreeSpinsInfo != null &&
                _maasSpinResponseProvider.Current.SuperFreeSpinsInfo.LastSpinInCurrentRound &&
                _maasSpinResponseProvider.Current.SuperFreeSpinsInfo.CurrentRound <
                _maasSpinResponseProvider.Current.SuperFreeSpinsInfo.TotalRounds);
            // Same round test as isEndSuperFreeSpinsInRound but read from the start-game model, so
            // it can hold before any spin model is available.
            FuncCondition isEndSuperFreeSpinsInFirstRound = new(() =>
                _maasStartGameResponseProvider.Current != null &&
                _maasStartGameResponseProvider.Current.SuperFreeSpinsInfo != null &&
                _maasStartGameResponseProvider.Current.SuperFreeSpinsInfo.LastSpinInCurrentRound &&
                _maasStartGameResponseProvider.Current.SuperFreeSpinsInfo.CurrentRound < _maasStartGameResponseProvider.Current.SuperFreeSpinsInfo.TotalRounds);
            
            // Last spin of the final round, where CurrentRound equals TotalRounds, for example
            // round 3 of 3.
            FuncCondition isEndSuperFreeSpins = new(() =>
                _maasSpinResponseProvider.Current != null &&
                _maasSpinResponseProvider.Current.SuperFreeSpinsInfo != null &&
                _maasSpinResponseProvider.Current.SuperFreeSpinsInfo.LastSpinInCurrentRound &&
                _maasSpinResponseProvider.Current.SuperFreeSpinsInfo.CurrentRound ==
                _maasSpinResponseProvider.Current.SuperFreeSpinsInfo.TotalRounds);
            // Start-game counterpart of isEndSuperFreeSpins, used only in the walking-icons Or
            // below.
            FuncCondition isEndSuperFreeSpinsInFirstRound1 = new(() =>
                _maasStartGameResponseProvider.Current != null &&
                _maasStartGameResponseProvider.Current.SuperFreeSpinsInfo != null &&
                _maasStartGameResponseProvider.Current.SuperFreeSpinsInfo.LastSpinInCurrentRound &&
                _maasStartGameResponseProvider.Current.SuperFreeSpinsInfo.CurrentRound == _maasStartGameResponseProvider.Current.SuperFreeSpinsInfo.TotalRounds);
            
            // True while the spin-response provider has no previous response yet and the
            // start-game model carries super free spins info.
            FuncCondition isSuperFreeSpinsRecovery = new(() =>
                _responseProvider.Previous == null && _maasStartGameResponseProvider.Current?.SuperFreeSpinsInfo != null);
            
            conditionProvider.RegisterCondition("IsScatter", isScatter);
            // The same inverted free-spins check is registered twice: under this literal name with
            // the provider-bound short wrapper, and under IsBaseGameMode as a response condition.
            conditionProvider.RegisterCondition("IsRegularSpins",
                isFreeSpins.GetInverted().ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition(
                Slot379ConditionConstants.IsBaseGameMode, isFreeSpins.GetInverted().ToResponseCondition());
            
            conditionProvider.RegisterCondition(Slot379ConditionConstants.IsFreeSpinMode, isFreeSpinMode);
            conditionProvider.RegisterCondition("IsFreeSpinsStart", isFreeSpinsStart);
            conditionProvider.RegisterCondition(Slot379ConditionConstants.IsFreeSpinsStartFunc, isFreeSpinsStartFunc);
            conditionProvider.RegisterCondition("IsFreeSpins",
                isFreeSpins.ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpinsEnd",
                isFreeSpinsEnd.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition(Slot379ConditionConstants.IsFreeSpinsEndFunc,
                isFreeSpinsEndFunc);
            conditionProvider.RegisterCondition(Slot379ConditionConstants.ShouldShowShapeGuaranteedPopup,
                shouldShowShapeGuaranteedPopup);
            
            conditionProvider.RegisterCondition(Slot379ConditionConstants.IsSuperFreeSpins, isSuperFreeSpins);
            conditionProvider.RegisterCondition(Slot379ConditionConstants.IsSuperFreeSpinsStart, isSuperFreeSpinsStart);
            conditionProvider.RegisterCondition(Slot379ConditionConstants.IsEndSuperFreeSpinsCurrentRound,
                isEndSuperFreeSpinsInRound);
            conditionProvider.RegisterCondition(Slot379ConditionConstants.IsEndSuperFreeSpins, isEndSuperFreeSpins);
            conditionProvider.RegisterCondition(Slot379ConditionConstants.IsSuperFreeSpinsRecovery,
                isSuperFreeSpinsRecovery);
            // The Or lets the end be detected from either the latest spin model or the start-game
            // model.
            conditionProvider.RegisterCondition(Slot379ConditionConstants.IsEndSuperFreeSpinsWalkingIcons,
                isEndSuperFreeSpins.Or(isEndSuperFreeSpinsInFirstRound1));
            conditionProvider.RegisterCondition(Slot379ConditionConstants.IsEndSuperFreeSpinsCurrentRoundWalkingIcons,
                isEndSuperFreeSpinsInRound.Or(isEndSuperFreeSpinsInFirstRound));
            
            // Both names map to the same unwrapped free-spins condition object.
            conditionProvider.RegisterCondition("IsWalkingIcons", isFreeSpins);
            conditionProvider.RegisterCondition("IsWalkingIconsStick", isFreeSpins);
        }
    }
}
