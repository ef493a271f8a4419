/*
 * Drives the slot-screen book button and opens the book popup. The state machine's stop state and
 * the bonus events lock, unlock or refresh the button. The click handler and the
 * ProgressiveBonusFinished event both open the popup, and the factory override builds it with this
 * component's config, game session and current gem count. _isBonusCanceled links the bonus events:
 * a cancel sets it, so the popup is not opened when the progressive bonus finishes, and the next
 * OnBonus clears it.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon.Slot179;
using TelmeRia.Slot.SlotMarket;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using StartGameResponse = TelmeRia.Core.ReelNetAPI.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot179.MonsterBook
{
    internal class Slot179MonsterBookComponent : BaseSlotMarketComponent, IListener<OnBonus>, IListener<BonusCanceled>,
        IListener<ProgressiveBonusFinished>, IRunnerComponent
    {
        private readonly Slot179Config _config;
        private readonly IGameSession _gameSession;
        /// <summary>
        /// Set by BonusCanceled and cleared by OnBonus; read only when ProgressiveBonusFinished
        /// arrives.
        /// </summary>
        private bool _isBonusCanceled;

        public Slot179MonsterBookComponent(ISlotMarketRequestHelper requestHelper, IGameStateMachine<SpinResponse> stateMachine,
            IResponseProvider<SpinResponse> responseProvider, Slot179Config config, IGameSession gameSession)
            : base(requestHelper, stateMachine, responseProvider)
        {
            _config = config;
            _gameSession = gameSession;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Hooked onto the stop state's Entering event and removed in Unsubscribe before the
            // base unsubscribes, in the reverse of this order.
            StateMachine.GetStop().Entering += OnStopEntering;
        }

        public override void Unsubscribe()
        {
            StateMachine.GetStop().Entering -= OnStopEntering;
            base.Unsubscribe();
        }

        public void Run(Awaiter<bool> awaiter)
        {
            // When the runner starts while the current response is already a bonus, the button is
            // locked, as OnBonus would do for a live bonus.
            if (ResponseProvider.Current.IsBonus)
            {
                LockBookButton();
            }
        }

        public void Handle(OnBonus message)
        {
            LockBookButton();
            _isBonusCanceled = false;
        }

        public void Handle(BonusCanceled message)
        {
            UnlockBookButton();
            _isBonusCanceled = true;
        }

        public void Handle(ProgressiveBonusFinished message)
        {
            if (!_isBonusCanceled)
            {
                // Passes the finishing game's StartGame into the popup, whereas a button click
                // opens it with no argument.
                ShowMonsterBookPopup(message.StartGame);
            }
        }

        /// <summary>
        /// Left empty on purpose so bet changes have no effect on this market.
        /// </summary>
        protected override void SetBet(int betId)
        {
        }

        public override void SetUIElements()
        {
            MarketButton = MachineEnvironment.SlotScene.FindById<ButtonNode>("btn_book");
            MarketButton.Clicked += () => ShowMonsterBookPopup();
            Tutorial = MachineEnvironment.SlotScene.FindById<ControlNode>("tutorial_arrow");
            GemsText = MachineEnvironment.SlotScene.FindById<AbstractTextRendererNode>("gems_count");
        }

        protected override async Task<BaseSlotMarketPopup> CreateMonsterBookPopup(StartGameResponse startGame)
        {
            // The popup is created asynchronously on the machine's cancellation token, and Init is
            // only called once creation has finished.
            var popup = await MachineEnvironment.SlotUiControlFactory.CreateAndInitializeAsync<Slot179MonsterBookPopup>(
                MachineEnvironment.CancellationTokenSource.Token);

            popup.Init(startGame, _gameSession, MachineEnvironment, RequestHelper, _config, GemsCount);
            return popup;
        }

        protected override void UpdateBookButton()
        {
            // Posts "up2" when the gems are enough to buy a card and "up" otherwise, so the button
            // looks different when a purchase is possible.
            MarketButton.PostStateMachineEvent(RequestHelper.IsEnoughGemsToBuyCard(GemsCount) ? "up2" : "up");
        }

        protected override void UpdateGemsCount()
        {
            GemsText.TextRenderer.Text = GemsCount.ToShortenedString(3, 2, "0.#", Slots.Common.Utils.TypeExtensions.RoundingMode.None);
        }
    }
}
