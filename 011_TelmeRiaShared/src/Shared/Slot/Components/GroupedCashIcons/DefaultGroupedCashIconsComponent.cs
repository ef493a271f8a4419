/*
 * Slot component that prices and registers grouped cash icons at initialization and refreshes
 * their bet whenever the game state changes. Initialize reads the pay table from the start-game
 * response, then walks every controller from the provider and registers each of its icon ids at a
 * price taken from the first pay table prize. Bet updates are wired to the state machine: on
 * entering init-game and on leaving make-request, each controller receives the current feature
 * value.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using Slots.Common.Utils;

namespace TelmeRia.Shared.Slot.Components.GroupedCashIcons
{
    public class
        DefaultGroupedCashIconsComponent : TelmeRia.Slot.Components.SlotComponent
    {
        private readonly IGroupedCashIconsControllerProvider _controllerProvider;
        private readonly GameFeatureManager _featureManager;
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        /// <summary>
        /// Filled in Initialize and read by GetIconPrice, so it is null before then.
        /// </summary>
        protected IReadOnlyDictionary<int, PayTableItem> PayTable;

        public DefaultGroupedCashIconsComponent(IGroupedCashIconsControllerProvider controllerProvider,
            GameFeatureManager featureManager,
            IGameStateMachine<SpinResponse> stm,
            IStartGameResponseProvider startGameResponseProvider)
        {
            _controllerProvider = controllerProvider;
            _featureManager = featureManager;
            _stm = stm;
            _startGameResponseProvider = startGameResponseProvider;
        }


        public override void Initialize()
        {
            base.Initialize();
            // Must come before InitializeCashIcons, which prices icons from this table.
            PayTable = _startGameResponseProvider.Response.Paytable;
            InitializeCashIcons();
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Refreshes once when the game initializes and again after each request state exits,
            // so bet changes reach the icons.
            _stm.GetInitGame().Entering += UpdateIcons;
            _stm.GetMakeRequest().Exited += UpdateIcons;
        }

        public override void Unsubscribe()
        {
            // Guards against unsubscribing when no state machine was supplied.
            if (_stm != null)
            {
                _stm.GetInitGame().Entering -= UpdateIcons;
                _stm.GetMakeRequest().Exited -= UpdateIcons;
            }

            base.Unsubscribe();
        }

        protected virtual void UpdateIcons()
        {
            // Controllers builds a new list on each access, and every controller gets the same
            // feature value as its bet.
            _controllerProvider.Controllers.ForEach(c => c.UpdateBet(_featureManager.FeatureValue));
        }

        protected virtual void InitializeCashIcons()
        {
            foreach (var controller in _controllerProvider.Controllers)
            {
                var ids = controller.IconIds;
                for (int i = 0; i < ids.Count; i++)
                {
                    // The tag and list position come from the same controller, so with
                    // GroupedCashIconsControllerProvider the tag lookup in InitializeCashIcon
                    // finds that controller again.
                    InitializeCashIcon(controller.Tag, ids[i], i);
                }
            }
        }

        protected virtual void InitializeCashIcon(string tag, int iconId, int iconIndex)
        {
            var price = GetIconPrice(iconId);
            var controller = _controllerProvider.GetControllerByTag(tag);
            controller.RegisterIcon(MachineEnvironment.IconModel, iconId, price);
        }

        protected virtual double GetIconPrice(int iconId)
        {
            // Ids missing from the pay table are registered with price 0.
            if (!PayTable.TryGetValue(iconId, out var payTable))
            {
                return 0;
            }

            // Takes the first prize, or the default of 0 when the prize list is empty.
            return payTable.Prizes.FirstOrDefault();
        }
    }
}
