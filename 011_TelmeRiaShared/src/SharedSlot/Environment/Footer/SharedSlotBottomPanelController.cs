/*
 * Creates the slot footer scene, wraps it in a SharedSlotFooter, attaches a footer sounds control,
 * and re-raises footer input as parameterless C# events for other components. OnInitializeAsync
 * picks the footer variant: the V2 landscape footer when the lobby V2 checker is initialized, the
 * regular landscape footer otherwise. It then applies the spin button options, leaves all controls
 * and the spin button disabled, subscribes to footer input and raises PanelInitialized. If any
 * step throws, handlers attached so far are removed and the exception is rethrown. Public members
 * that touch the footer dereference it without checks, so they require initialization to have
 * finished.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Shared.SharedSlot.Environment.Controllers;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.SmartContent;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SmartContent.Common.DTOs;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.FeatureChecker;
using Slots.Common.Screen;
using Slots.Common.SimpleMessageManager;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;
using Slots.Common.Utils.Machines;
using FeatureType = Slots.Common.FeatureChecker.FeatureType;

namespace TelmeRia.Shared.SharedSlot.Environment.Footer
{
    public class SharedSlotBottomPanelController : ControllerBase
    {
        /// <summary>
        /// Raised once initialization has built the footer, disabled its controls and subscribed to
        /// its input.
        /// </summary>
        public event Action PanelInitialized;
        
        /// <summary>
        /// These events carry no data; they are raised from the footer handlers attached in
        /// Subscribe, and SharedSlotFooterSoundsController hooks the spin, hold and paytable ones
        /// to play sounds.
        /// </summary>
        public event Action SpinButtonPress;
        public event Action SpinButtonHold;
        public event Action PaytableButtonPress;
        public event Action BetDecreaseButtonPress;
        public event Action BetIncreaseButtonPress;
        public event Action BetDecreaseLongButtonPress;
        public event Action BetIncreaseLongButtonPress;
        public event Action MaxBetButtonPress;

        private readonly IFeaturesChecker _featuresChecker;
        private readonly ILobbyV2Checker _lobbyV2Checker;
        private readonly IUiControlFactory _controlFactory;
        private readonly ISkinableUnitKeeper _skinableUnitKeeper;
        private readonly IEventAggregator _eventAggregator;

        private SharedSlotFooter _footer;
        private SharedSlotFooterSoundsController _footerSoundsController;
        private SlotFooterFeatureHolder _slotFooterFeatureHolder;

        /// <summary>
        /// Read from the features checker on each access rather than cached.
        /// </summary>
        public bool IsAutoSpinsFeatureEnabled => _featuresChecker.IsEnabled(FeatureType.Slot_AutoSpins);

        /// <summary>
        /// Dereferences the footer, so it throws until OnInitializeAsync has assigned it.
        /// </summary>
        private AbstractNode View => _footer.SlotFooter.SceneObject;
        public AbstractTextRendererNode WinText => _footer.SlotFooter.WinText;
        public IFooter Footer => _footer;

        public SharedSlotBottomPanelController(
            IFeaturesChecker featuresChecker,
            IUiControlFactory controlFactory,
            ISkinableUnitKeeper skinableUnitKeeper,
            IEventAggregator eventAggregator,
            ILobbyV2Checker lobbyV2Checker)
        {
            _featuresChecker = featuresChecker;
            _controlFactory = controlFactory;
            _skinableUnitKeeper = skinableUnitKeeper;
            _eventAggregator = eventAggregator;
            _lobbyV2Checker = lobbyV2Checker;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                var footerScene = await CreateFooterSceneAsync();
                _footer = CreateFooter(footerScene);
                // Must precede ChangeFooterButtonsState and ChangeSpinButtonState, because it
                // creates the spin button view and the max bet view that those calls use.
                _footer.SetFooterOptions(IsAutoSpinsFeatureEnabled);
                footerScene.SceneObject.DrawOrder = 2;
                footerScene.SceneObject.Initialize();
                // The sounds controller is given this controller so it can attach to its spin,
                // hold and paytable events; its control is then added under the footer root only
                // when that root is a ContainerNode, and otherwise it stays unattached.
                _footerSoundsController = new SharedSlotFooterSoundsController(_controlFactory, _eventAggregator, this);
                var footerSoundsControl = await _footerSoundsController.CreateAndInitializeAsync();
                (footerScene.SceneObject as ContainerNode)?.AddChild(footerSoundsControl);
                // The footer starts with bet, paytable and max bet controls disabled and the spin
                // button in its disabled spin state; callers enable them later through the public
                // state methods.
                ChangeFooterButtonsState(false);
                ChangeSpinButtonState(FooterState.DisableSpin);
                Subscribe();
                PanelInitialized?.Invoke();
            }
            catch (Exception)
            {
                // Unsubscribe does nothing when the footer was never created, and the bare throw
                // keeps the original stack trace.
                Unsubscribe();
                throw;
            }
        }

        private Task<ISlotFooter> CreateFooterSceneAsync()
        {
            // The TooltipEntrance feature flag is what selects the Skinable scene attributes, and
            // the default landscape orientation is used.
            var pathAttributes = GetPathAttributes(_featuresChecker.IsEnabled(FeatureType.TooltipEntrance));
            return GetFooterAsync(pathAttributes);
        }

        /// <summary>
        /// Returns "Skinable" when the flag is set and no attributes otherwise.
        /// </summary>
        private string GetPathAttributes(bool isSpinSkinEnabled)
        {
            var pathAttributes = "";
            if (isSpinSkinEnabled)
            {
                pathAttributes = "Skinable";
            }

            return pathAttributes;
        }
        
        private Task<ISlotFooter> GetFooterAsync(string attributes, bool isPortrait = false)
        {
            return isPortrait ? GetPortraitFooterAsync(attributes) : GetLandscapeFooterAsync(attributes);
        }

        private async Task<ISlotFooter> GetLandscapeFooterAsync(string attributes)
        {
            ISlotFooterBase footer;
            // With lobby V2 the footer also exposes a feature button holder, which is wrapped in a
            // SlotFooterFeatureHolder, kept for disposal, and published under "holdersReady" in a
            // HoldersReadyRequest; the method awaits that publish before continuing.
            if (_lobbyV2Checker.IsInitialized)
            {
                var footerV2 = await _controlFactory.CreateAndInitializeAsync<Slots.Common.SlotUi.Footer.Landscape.FooterV2UiControl>(attributes);
                _slotFooterFeatureHolder = new SlotFooterFeatureHolder(footerV2.FeatureButtonHolder);
                footer = footerV2;
                await _eventAggregator.PublishAsync("holdersReady",
                    EventPayload.New().With("holdersReadyRequestKey",
                        new HoldersReadyRequest(new List<global::SmartContent.Common.Holders.ISmartContentHolder> { _slotFooterFeatureHolder })));
            }
            else
            {
                footer = await _controlFactory.CreateAndInitializeAsync<Slots.Common.SlotUi.Footer.Landscape.FooterUiControl>(attributes);
            }

            // Both landscape variants get the skinable bottom panel and skin entrance updates from
            // the keeper before being returned.
            _skinableUnitKeeper.UpdateSkinableBottomPanel(footer);
            _skinableUnitKeeper.UpdateSkinEntranceUi(footer);
            return footer;
        }

        /// <summary>
        /// Portrait footers skip the skin keeper updates and the feature holder.
        /// </summary>
        private async Task<ISlotFooter> GetPortraitFooterAsync(string attributes)
        {
            return await _controlFactory
                .CreateAndInitializeAsync<Slots.Common.SlotUi.Footer.Portrait.FooterPortraitUiControl>(attributes);
        }

        protected SharedSlotFooter CreateFooter(ISlotFooter footerScene)
        {
            return new SharedSlotFooter(footerScene, _eventAggregator);
        }
        
        /// <summary>
        /// Each call adds another set of handlers, so it should run once per footer; it does
        /// nothing while the footer is null.
        /// </summary>
        public void Subscribe()
        {
            if (_footer != null)
            {
                _footer.ControlsEnabled += FooterStateChanged;
                _footer.View.Click += OnSpinButtonPress;
                _footer.View.LongClick += OnSpinButtonHold;
                _footer.SlotFooter.PaytableButton.Clicked += OnPaytableButtonPress;
                _footer.SlotFooter.MaxLinesButton.Clicked += OnMaxBetButtonPress;
                // Bet buttons get a long press handler and a short press handler through
                // AddBtnPressHandlers, in that order.
                _footer.SlotFooter.BetDecreaseButton.AddBtnPressHandlers(OnBetDecreaseLongButtonPress, OnBetDecreaseButtonPress);
                _footer.SlotFooter.BetIncreaseButton.AddBtnPressHandlers(OnBetIncreaseLongButtonPress, OnbetIncreaseButtonPress);
            }
        }
        
        public void AddFooterInScene()
        {
            // Adds the footer root to the controller's Canvas; call only after initialization.
            Canvas.AddChild(View);
        }

        public void ToggleFooterVisibility(bool visible)
        {
            View.Visible = visible;
        }
        
        public void ChangeFooterButtonsState(bool enable)
        {
            _footer.EnableControls(enable);
        }

        /// <summary>
        /// Forwards the footer's ControlsEnabled event as a FooterControlsEnabledEvent, sent
        /// synchronously on the aggregator.
        /// </summary>
        protected void FooterStateChanged(bool isEnabled)
        {
            _eventAggregator.SendMessage(new FooterControlsEnabledEvent(isEnabled));
        }

        protected void OnSpinButtonPress()
        {
            SpinButtonPress?.Invoke();
        }
        
        protected void OnSpinButtonHold()
        {
            SpinButtonHold?.Invoke();
        }
        
        protected void OnPaytableButtonPress()
        {
            PaytableButtonPress?.Invoke();
        }
        
        protected void OnBetDecreaseButtonPress()
        {
            BetDecreaseButtonPress?.Invoke();
        }
        
        protected void OnBetDecreaseLongButtonPress()
        {
            BetDecreaseLongButtonPress?.Invoke();
        }

        protected void OnbetIncreaseButtonPress()
        {
            BetIncreaseButtonPress?.Invoke();
        }
        
        protected void OnBetIncreaseLongButtonPress()
        {
            BetIncreaseLongButtonPress?.Invoke();
        }

        protected void OnMaxBetButtonPress()
        {
            MaxBetButtonPress?.Invoke();
        }

        /// <summary>
        /// Maps each FooterState to one spin button view transition; any other value leaves the
        /// button as it is.
        /// </summary>
        public void ChangeSpinButtonState(FooterState state)
        {
            switch (state)
            {
                case FooterState.DisableSpin:
                    _footer.View.ToDisabledSpin();
                    break;
                case FooterState.EnableSpin:
                    _footer.View.ToEnabledSpin();
                    break;
                case FooterState.DisableStop:
                    _footer.View.ToDisabledStop();
                    break;
                case FooterState.EnableStop:
                    _footer.View.ToEnabledStop();
                    break;
                default:
                    break;
            }
        }

        protected override void OnStop()
        {
            Unsubscribe();
        }
        
        /// <summary>
        /// Detaches the handlers added with += in Subscribe and does nothing before the footer
        /// exists.
        /// </summary>
        public void Unsubscribe()
        {
            if (_footer != null)
            {
                _footer.ControlsEnabled -= FooterStateChanged;
                _footer.View.Click -= OnSpinButtonPress;
                _footer.View.LongClick -= OnSpinButtonHold;
                _footer.SlotFooter.PaytableButton.Clicked -= OnPaytableButtonPress;
                _footer.SlotFooter.MaxLinesButton.Clicked -= OnMaxBetButtonPress;
            }
        }

        /// <summary>
        /// Disposes the sounds controller first, so its handlers leave this controller's events and
        /// the aggregator, then the feature holder, then the footer and its scene.
        /// </summary>
        protected override void OnDispose()
        {
            _footerSoundsController?.Dispose();
            _slotFooterFeatureHolder?.Dispose();
            _footer?.Dispose();
        }
    }
}
