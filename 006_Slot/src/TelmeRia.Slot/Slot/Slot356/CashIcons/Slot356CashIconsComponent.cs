/*
 * Passes the current feature value to cash icon controllers, which are looked up by tag.
 * Initialize reads the paytable from the start game response and registers each controller's
 * icons, pricing each one from that paytable. Subscribe ties state machine events to the
 * controllers. BgCashIcons and WheelCashIcons get the bet when a request state is exited.
 * RsCashIcons gets the bet on the begin-respins-to-respins and make-request-to-stop-respins
 * transitions, and an empty forced value on init-to-idle and at the end of re-spins. Unsubscribe
 * detaches the same handlers.
 */
namespace TelmeRia.Slot.Slot.Slot356.CashIcons
{
    using System.Collections.Generic;
    using System.Linq;
    using Monosyne.Actions;
    using Monosyne.Events;
    using Monosyne.Fsm;
    using TelmeRia.Core.BaseGame;
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Managers;
    using TelmeRia.Shared.Slot.Components.CashIcons;
    using TelmeRia.Shared.Slot.Components.GroupedCashIcons;
    using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
    using TelmeRia.Slot.Components;

    public class Slot356CashIconsComponent : SlotComponent
    {
        private readonly IGroupedCashIconsControllerProvider _controllerProvider;
        private readonly GameFeatureManager _featureManager;
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly IStartGameResponseProvider _startGameResponseProvider;

        /// <summary>
        /// Null until Initialize runs. Subclasses can read it, and GetIconPrice depends on it.
        /// </summary>
        protected IReadOnlyDictionary<int, PayTableItem> PayTable;

        public Slot356CashIconsComponent(
            IGroupedCashIconsControllerProvider controllerProvider,
            GameFeatureManager featureManager,
            IGameStateMachine<SpinResponse> stm,
            IStartGameResponseProvider startGameResponseProvider)
        {
            _controllerProvider         = controllerProvider;
            _featureManager             = featureManager;
            _stm                        = stm;
            _startGameResponseProvider  = startGameResponseProvider;
        }

        public override void Initialize()
        {
            base.Initialize();

            // This must be set before InitializeCashIcons runs, because each icon price is looked
            // up in it.
            PayTable = _startGameResponseProvider.Response.Paytable;

            InitializeCashIcons();
        }

        public override void Subscribe()
        {
            base.Subscribe();

            // The compiler picks each handler overload by the event's delegate type. The
            // Event-taking versions of UpdateRsIcons and SetEmptySpaceForRsIcons adapt the
            // parameterless work to events that pass an Event.
            _stm.GetInitGame().Entering                      += UpdateIcons;
            _stm.GetInitToIdle().Triggered                   += SetEmptySpaceForRsIcons;

            _stm.GetMakeRequest().Exited                     += AlwaysUpdateBgIcons;

            _stm.GetBeginRespinsToRespins().Finished         += UpdateRsIcons;
            _stm.GetMakeRequestToStopRespins().Triggered     += UpdateRsIcons;

            _stm.GetEndOfReSpins().Exited                    += SetEmptySpaceForRsIcons;
        }

        public override void Unsubscribe()
        {
            // Skips detaching when the component was built with a null state machine. Each removal
            // must mirror a subscription above, or that handler stays attached.
            if (_stm != null)
            {
                _stm.GetInitGame().Entering                  -= UpdateIcons;
                _stm.GetInitToIdle().Triggered               -= SetEmptySpaceForRsIcons;

                _stm.GetMakeRequest().Exited                 -= AlwaysUpdateBgIcons;

                _stm.GetBeginRespinsToRespins().Finished     -= UpdateRsIcons;
                _stm.GetMakeRequestToStopRespins().Triggered -= UpdateRsIcons;

                _stm.GetEndOfReSpins().Exited                -= SetEmptySpaceForRsIcons;
            }

            base.Unsubscribe();
        }

        private void UpdateIcons()
        {
            AlwaysUpdateBgIcons();
            UpdateRsIcons();
        }

        private void AlwaysUpdateBgIcons()
        {
            // FeatureValue is read when the event fires, so each exited request passes the value
            // current at that moment to both controllers.
            _controllerProvider.GetControllerByTag("BgCashIcons").UpdateBet(_featureManager.FeatureValue);
            _controllerProvider.GetControllerByTag("WheelCashIcons").UpdateBet(_featureManager.FeatureValue);
        }

        private void UpdateRsIcons(Event e)
        {
            UpdateRsIcons();
        }

        private void UpdateRsIcons()
        {
            _controllerProvider.GetControllerByTag("RsCashIcons").UpdateBet(_featureManager.FeatureValue);
        }

        private void SetEmptySpaceForRsIcons(Event e)
        {
            SetEmptySpaceForRsIcons();
        }

        private void SetEmptySpaceForRsIcons()
        {
            _controllerProvider.GetControllerByTag("RsCashIcons").SetForcedValue(string.Empty);
        }

        protected virtual void InitializeCashIcons()
        {
            // Passes each icon's position within its controller's IconIds to InitializeCashIcon,
            // so overrides can use it.
            foreach (var controller in _controllerProvider.Controllers)
            {
                var iconIds = controller.IconIds;

                for (var i = 0; i < iconIds.Count; i++)
                {
                    InitializeCashIcon(controller.Tag, iconIds[i], i);
                }
            }
        }

        protected virtual void InitializeCashIcon(string tag, int iconId, int iconIndex)
        {
            var iconPrice   = GetIconPrice(iconId);
            var controller  = _controllerProvider.GetControllerByTag(tag);
            // Finds the controller again by tag. The cast throws InvalidCastException if
            // MachineEnvironment is not a GameEnvironment.
            controller.RegisterIcon(((GameEnvironment)MachineEnvironment).IconModel, iconId, iconPrice);
        }

        protected virtual double GetIconPrice(int iconId)
        {
            // Takes the first prize of the paytable entry. An entry with prizes 5, 10 and 20
            // yields 5. An icon missing from the paytable, or an entry with no prizes, yields 0.
            return PayTable.TryGetValue(iconId, out var payTableItem) ? payTableItem.Prizes.FirstOrDefault() : 0;
        }
    }
}
