/*
 * Registers named game-flow conditions with a condition provider, so other code can query the game
 * state by name. Some conditions are built from generic free-spin and re-spin checks on
 * SpinResponse. Others are lambdas that read the latest and previous game-specific spin models and
 * the start-game model held by the three providers. Each of these lambdas is evaluated when it is
 * queried, so it sees whatever the providers hold at that moment. When no spin model exists yet,
 * the start-game model stands in for the previous state.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Slot.Slot.Slot390.Model;

namespace TelmeRia.Slot.Slot.Slot390.Conditions
{
    public class Slot390ConditionRegistrar : IConditionRegistrar
    {
        /// <summary>
        /// Supplies the current and previous SpinResponse to the generic conditions wrapped with
        /// WrapWithProvider.
        /// </summary>
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        /// <summary>
        /// Current holds the latest game-specific spin model and Previous holds the one before it;
        /// Previous is null until a second spin exists.
        /// </summary>
        private readonly IResponseProvider<Slot390MaasSpinModel> _maasResponseProvider;
        /// <summary>
        /// The start-game model, consulted when no spin model exists yet to decide the route or
        /// starting free-spin count.
        /// </summary>
        private readonly IResponseProvider<Slot390StartGameModel> _maasStartGameResponseProvider;

        public Slot390ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider, 
            IResponseProvider<Slot390MaasSpinModel> maasResponseProvider, 
            IResponseProvider<Slot390StartGameModel> maasStartGameResponseProvider, 
            FastSpinDataProvider fastSpinDataProvider)
        {
            _responseProvider = responseProvider;
            _maasResponseProvider = maasResponseProvider;
            _maasStartGameResponseProvider = maasStartGameResponseProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            var freeSpinsEnd = new IsFreeSpinsEnd<SpinResponse>();
            var freeSpinsStart = new IsFreeSpinsStart<SpinResponse>();
            var freeSpinMode = new IsFreeSpins<SpinResponse>();
            var rsMode = new IsReSpins<SpinResponse>();
            var isReSpinsStart = new IsReSpinsStart<SpinResponse>();
            // True only when there is no previous response and the current one has a positive
            // ReSpinCount. If c is null, the lifted comparison null > 0 is false.
            var checkWildReSpinsCondition = new ResponseFuncCondition<SpinResponse>((c,p)=>p == null && c?.ReSpinCount > 0);
            var rsEnd = new IsReSpinsEnd<SpinResponse>();

            // True if either the spin model or the start-game model routes to "spin". The
            // start-game model is checked even when a spin model exists.
            conditionProvider.RegisterCondition(
                "IsRegularSpins",
                new FuncCondition(
                    () => _maasResponseProvider.Current?.NextRoute== "spin" || _maasStartGameResponseProvider.Current?.NextRoute == "spin"));
            conditionProvider.RegisterCondition("IsFreeSpinsStart", freeSpinsStart.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpinsEnd", freeSpinsEnd.WrapWithProvider(_responseProvider));
            // The spin model's route decides this condition. The start-game route is used only
            // while no spin model exists.
            conditionProvider.RegisterCondition(
                Slot390Constants.IsMiniGame, 
                new FuncCondition(()=>_maasResponseProvider.Current?.NextRoute == "miniGame" || ( _maasResponseProvider.Current == null && _maasStartGameResponseProvider.Current?.NextRoute == "miniGame")));
            // True only for the first response, because the previous response is null then.
            conditionProvider.RegisterCondition(
                "OnStartCondition", 
                new ResponseFuncCondition<SpinResponse>((c,p)=>p == null).WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition(Slot390Constants.IsFreeSpinMode, freeSpinMode.ToResponseCondition());
            // Base-game mode is the exact inverse of free-spin mode.
            conditionProvider.RegisterCondition(Slot390Constants.IsBaseGameMode, freeSpinMode.GetInverted().ToResponseCondition());
            // These three are registered as built, without WrapWithProvider, unlike the free-spin
            // start and end conditions.
            conditionProvider.RegisterCondition("IsReSpinsRecovery", checkWildReSpinsCondition);
            conditionProvider.RegisterCondition("IsReSpins", rsMode);
            conditionProvider.RegisterCondition("IsReSpinsEnd", rsEnd);
            conditionProvider.RegisterCondition("IsReSpinsStart", isReSpinsStart.WrapWithProvider(_responseProvider));
            // True when the current route is "reSpin" and the state before it routed to
            // "miniGame". That earlier state is the previous spin model, or the start-game model
            // when there is no previous spin.
            conditionProvider.RegisterCondition(Slot390Constants.IsReSpinTriggeredFromMiniGame, new FuncCondition(() =>
                _maasResponseProvider.Current?.NextRoute == "reSpin" && ((_maasResponseProvider.Previous != null &&
                _maasResponseProvider.Previous.NextRoute == "miniGame") || (_maasResponseProvider.Previous == null && _maasStartGameResponseProvider.Current?.NextRoute == "miniGame"))));
            conditionProvider.RegisterCondition(Slot390Constants.IsFsReTrigger, new FuncCondition(
                () =>
                {
                    // A retrigger means the free-spin count grew, for example from 3 to 8. If
                    // Previous is null, the lifted comparison is false, so the current count is
                    // compared with the start-game amount instead.
                    return(_maasResponseProvider.Current?.CurrentFreeSpinCount > _maasResponseProvider.Previous
                               ?.CurrentFreeSpinCount ||
                           _maasResponseProvider.Current.CurrentFreeSpinCount >
                           _maasStartGameResponseProvider.Current?.FreeSpins.CurrentFreeSpinAmount);
                }));
            // True during re-spins or on the response that ends them, evaluated against the
            // SpinResponse provider.
            conditionProvider.RegisterCondition(Slot390Constants.IsReSpinsOrReSpinsEnd, rsMode.Or(rsEnd).ToWrappedShortCondition(_responseProvider));
            // True whenever the latest spin model carries any MysteryIconReplacements, even an
            // empty one.
            conditionProvider.RegisterCondition(Slot390Constants.IsMyteryIconReplacements,
                new FuncCondition(() =>_maasResponseProvider.Current != null && _maasResponseProvider.Current.MysteryIconReplacements != null));
            conditionProvider.RegisterCondition(Slot390Constants.WasFreeSpinEnd, new FuncCondition(WasFreeSpinEndCondition));
        }
        
        private bool WasFreeSpinEndCondition()
        {
            // The count before this spin comes from the previous spin model, or from the
            // start-game model on the first spin.
            var currentFreeSpins = _maasResponseProvider.Previous?.CurrentFreeSpinCount ??
                                   _maasStartGameResponseProvider.Current.CurrentFreeSpinAmount;
            // Free spins ended when the count dropped from above zero to zero and play routes back
            // to "spin". For example, previous 1 and current 0 with route "spin" gives true, while
            // previous 0 gives false.
            return _maasResponseProvider.Current != null && 
                   currentFreeSpins > 0 &&
                   _maasResponseProvider.Current.CurrentFreeSpinCount == 0 && 
                   _maasResponseProvider.Current.NextRoute == "spin";
        }

        /// <summary>
        /// Applies the same rule as the lambda registered for IsMiniGame.
        /// </summary>
        private bool IsMiniGameCondition()
        {
            return _maasResponseProvider.Current?.NextRoute == "miniGame" ||
                   (_maasResponseProvider.Current == null 
                    && _maasStartGameResponseProvider.Current?.NextRoute == "miniGame");
        }
    }

    /// <summary>
    /// The const strings are compile-time values. The static fields hold the condition names passed
    /// to RegisterConditions, so a lookup must use exactly these strings.
    /// </summary>
    public class Slot390Constants
    {
        public const string ReSpinStickyHolder = "sticky_holder";
        public const string ReSpinStickyHolderOffset = "sticky_holder_horizontal_offset";
        public const string ReSpinStickyHolderIconOffset = "sticky_holder_icon_offset";
        public const string PressSpinText = "Press Spin !";
        
        public static string IsMiniGame = "IsMiniGame";
        public static string IsBaseGameMode = "IsBaseGameMode";
        public static string IsFreeSpinMode = "IsFreeSpinMode";
        public static string IsFsReTrigger = "IsFsReTrigger";
        public static string IsReSpinTriggeredFromMiniGame = "IsReSpinTriggeredFromMiniGame";
        public static string IsReSpinsOrReSpinsEnd = "IsReSpinsOrReSpinsEnd";
        public static string ReSpinQuickStop = "ReSpinQuickStop";
        public static string IsMyteryIconReplacements = "IsMyteryIconReplacements";
        public static string WasFreeSpinEnd = "WasFreeSpinEnd";
        public static string MiniGame = "MiniGame";
        public static string IdleRespin = "IdleRespin";
    }
}
