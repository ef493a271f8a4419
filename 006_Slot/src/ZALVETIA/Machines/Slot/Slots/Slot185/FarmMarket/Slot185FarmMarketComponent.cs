/*
 * Drives the farm market button and popup for this slot and tracks whether a harvest is available,
 * showing that in the button's state. At startup the last spin's features decide the harvest flag.
 * Later the flag changes when popups close, when the market sends its close event, and when the
 * market model reports a crop state. Opening the market builds a popup, model and presenter that
 * share one cancellation token source. The popup reports wins to the game session and can start a
 * bonus game through the state machine.
 */
using TelmeRia.Core.ReelNetAPI;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.Slot.Slot185.Progress;
using TelmeRia.Slot.SlotMarket;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.DeviceInfo;
using Slots.Common.Screen;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using StartGameResponse = TelmeRia.Core.ReelNetAPI.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot185.FarmMarket
{
    internal class Slot185FarmMarketComponent : BaseSlotMarketComponent, IListener<MarketPopupCloseEvent>
    {
        /// <summary>
        /// Feature trigger type whose boolean values mark that a harvest effect should be shown;
        /// read from the last spin result at startup and from the current response when a popup
        /// closes.
        /// </summary>
        private const string EffectTriggerType = "IS_NEED_EFFECT_MESSAGE";

        private readonly IKeyValueStorage _storage;
        private readonly Slot185Config _config;
        private readonly Slot185ProgressCounter _progressCounter;
        private readonly IGameSession _gameSession;
        private Slot185FarmMarketPresenter _presenter;
        /// <summary>
        /// When true, the button state postfix is "3", whatever the gem count.
        /// </summary>
        private bool _canCrop;

        public Slot185FarmMarketComponent(
            ISlotMarketRequestHelper requestHelper,
            Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse> stateMachine,
            IResponseProvider<SpinResponse> responseProvider,
            IKeyValueStorage storage,
            Slot185Config config,
            Slot185ProgressCounter progressCounter,
            IGameSession gameSession)
            : base(requestHelper, stateMachine, responseProvider)
        {
            _storage = storage;
            _config = config;
            _progressCounter = progressCounter;
            _gameSession = gameSession;
        }

        public override void Initialize()
        {
            base.Initialize();

            FeatureMessage message = MachineEnvironment.ResponseWrapper.GameResponse.lastSpinResult.features.Find(
                f => f.triggerType == EffectTriggerType);

            // Returns early if the feature is missing or all its values are false, so the flag
            // stays false and no button event is posted here.
            if (message == null ||
                message.values.Cast<bool>().All(x => !x))
            {
                return;
            }

            SetButtonEffect(true);

            UpdateBookButton();
        }

        public override void SetUIElements()
        {
            MarketButton = MachineEnvironment.SlotScene.FindById<ButtonNode>("btn_farm");
            MarketButton.Clicked += () => { ShowMonsterBookPopup(null); };
            Tutorial = MachineEnvironment.SlotScene.FindById<Monosyne.Scene.V3.ControlNode>("tutorial_arrow");
            GemsText = MachineEnvironment.SlotScene.FindById<Monosyne.Scene.V3.AbstractTextRendererNode>("drops_count");
        }

        protected override void SetGemsCount(int count)
        {
            // The progress counter gets the same count before the base class stores and shows it.
            _progressCounter.AvailableProgressAmount = count;
            base.SetGemsCount(count);
        }

        protected override async Task<BaseSlotMarketPopup> CreateMonsterBookPopup(StartGameResponse startGame)
        {
            // The same token source goes to popup creation, to the popup itself and to the model.
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            Slot185RequestHelperComponent helper = RequestHelper as Slot185RequestHelperComponent;

            Slot185FarmMarketPopup popup = await MachineEnvironment.SlotUiControlFactory
                .CreateAndInitializeAsync<Slot185FarmMarketPopup>(cancellationTokenSource.Token);

            popup.SetEnvironments(MachineEnvironment, _gameSession, cancellationTokenSource, helper,
                _config.MonsterBook.DelayAfterAllCardsOpened);
            popup.UpdateBalance += OnUpdateBalance;
            popup.OnBonusEntered += OnBonusEntered;

            Slot185FarmMarketModel monsterBookModel = new Slot185FarmMarketModel(
                new SlotStoreItemsStorage("SLOT_185", _storage),
                helper,
                cancellationTokenSource);
            // The model writes crop state straight into the flag; the button only changes on the
            // next UpdateBookButton call.
            monsterBookModel.UpdateCropState += SetButtonEffect;

            _presenter = new Slot185FarmMarketPresenter(popup, monsterBookModel);
            // The presenter starts from the spin response in the start-game data and the current
            // gem count.
            _presenter.Init(startGame.SpinResponse, GemsCount);

            return popup;
        }

        private void OnBonusEntered(CollectResponse response)
        {
            TryToStartBonusGame(response, true);
            // After the bonus is started from the collect response, the state machine is restarted
            // with the current response.
            StateMachine.DoStart(ResponseProvider.Current);
        }

        /// <summary>
        /// Left empty, so Decelerate messages do nothing in this component.
        /// </summary>
        public override void Handle(Decelerate message)
        {
        }

        public override void Handle(PopupIsClosed message)
        {
            // This check can only set the flag to true; a response without the flag keeps the
            // earlier value.
            if (ResponseProvider.Current.GetFeatureValues<bool>(EffectTriggerType).Any(x => x))
            {
                _canCrop = true;
            }

            base.Handle(message);
        }

        public void Handle(MarketPopupCloseEvent message)
        {
            // Assigned rather than only set to true, so closing the market can clear the harvest
            // state.
            _canCrop = message.CanHarvest;
            UpdateBookButton();
        }

        protected override void UpdateBookButton()
        {
            string postfix = GetFarmButtonStatePostfix();
            // For example, postfix "3" posts "up3" and an empty postfix posts "up".
            string eventName = $"up{postfix}";
            MarketButton.PostStateMachineEvent(eventName);
        }

        protected override string GetDisabledState()
        {
            return base.GetDisabledState() + GetFarmButtonStatePostfix();
        }

        private void OnUpdateBalance(double win)
        {
            // The cast drops the fraction, so a win of 12.9 adds 12 coins.
            _gameSession.AddToCoinsFromSlot((long)win);
        }

        private void SetButtonEffect(bool canCrop)
        {
            _canCrop = canCrop;
        }
        
        private string GetFarmButtonStatePostfix()
        {
            string postfix = string.Empty;

            // The crop check comes second so "3" wins when both hold; if neither holds the postfix
            // stays empty.
            if (RequestHelper.IsEnoughGemsToBuyCard(GemsCount))
                postfix = "2";
            
            if (_canCrop)
                postfix = "3";

            return postfix;
        }
    }
}
