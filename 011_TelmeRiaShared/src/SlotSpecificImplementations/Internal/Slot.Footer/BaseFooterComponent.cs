/*
 * Builds the footer control and its SpinStopFooter wrapper and keeps them hooked into the machine.
 * Load runs first: it builds the footer scene, wraps it, registers it on MachineEnvironment and
 * adds it to the game scene on the game thread. Initialize then fills in bet, lines and balance
 * from the bet manager and stores it as _featureManager, which TryMaxSpin, the default CanSpin
 * check, reads. Subscribe forwards the footer's ControlsEnabled changes as events, and Unload and
 * Dispose release the footer and its feature holder.
 */
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Footer.AutoSpin;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using System;
using System.Collections.Generic;
using System.Threading;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot;
using TelmeRia.Slot.Components;
using TelmeRia.Shared.SmartContent;
using TelmeRia.Shared.Slot.Events;
using SmartContent.Common.Holders;
using Slots.Common.Events;
using Slots.Common.SimpleMessageManager;
using Slots.Common.SpinSkin;
using SmartContent.Common.DTOs;

namespace TelmeRia.Slot.Footer
{
	public class BaseFooterComponent : ListenerSlotComponent
	{
		private const string PathSuffix = "Skinable";

		protected readonly IEventAggregator _eventAggregator;

		protected readonly IUiControlFactory _controlFactory;

		protected readonly IFaceliftFeatureChecker _faceliftFeatureChecker;

		/// <summary>
		/// Defaults to TryMaxSpin; because that method is virtual, the delegate calls the most
		/// derived override.
		/// </summary>
		protected Func<bool> CanSpinFunc;

		protected SpinStopFooter _footer;

		protected readonly IGameSession _gameSession;

		private readonly IGraphicsSlotParams _slotParams;

		protected ResponseWrapper _responseWrapper;

		protected IHierarchicContentManager _contentManager;

		protected AutoSpinPanelController _autoSpinPanelPanelController;

		protected GameFeatureManager _featureManager;

		private readonly IFeaturesChecker _featuresChecker;

		private readonly ISkinableUnitKeeper _skinableUnitKeeper;

		private SlotFooterFeatureHolder _slotFooterFeatureHolder;

		public SpinStopFooter Footer => _footer;

		public virtual bool CanSpin => CanSpinFunc();

		protected virtual bool IsAutoSpinsEnabled => _featuresChecker.IsEnabled(FeatureType.AutoSpin);

		public BaseFooterComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, 
			IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams)
		{
			_eventAggregator = eventAggregator;
			_controlFactory = controlFactory;
			_faceliftFeatureChecker = faceliftFeatureChecker;
			_gameSession = gameSession;
			_featuresChecker = featuresChecker;
			_skinableUnitKeeper = skinableUnitKeeper;
			_slotParams = slotParams;
			CanSpinFunc = TryMaxSpin;
		}

		public void SetFreeSpinsMode(bool enable)
		{
			_footer.SetFreeSpinMode(enable);
		}

		public override void Load(LoadContext context)
		{
			_responseWrapper = context.ResponseWrapper;
			ISlotFooter slotFooter = CreateFooterScene();
			_footer = CreateFooter(context, slotFooter);
			_footer.IsCustomFreeSpinsCounter = _slotParams.IsCustomFreeSpinsCounter;
			_footer.SetFooterOptions(MachineEnvironment.SlotParams.FooterType);
			MachineEnvironment.Footer = _footer;
			MachineEnvironment.Tickable.AddChild(_footer.SlotFooter.SceneObject);
			// The auto-spin panel exists only when the AutoSpin feature is on, so Subscribe and
			// Unsubscribe check it for null.
			if (IsAutoSpinsEnabled)
			{
				var autoSpinPanelView = new AutoSpinPanelView(slotFooter, MachineEnvironment.EventAggregator);
				_autoSpinPanelPanelController = new AutoSpinPanelController(autoSpinPanelView);
			}

			_footer.SlotFooter.SceneObject.DrawOrder = 2;
			_footer.ToIdleSpin();
			_footer.SlotFooter.SceneObject.Initialize();
			// Send runs the delegate synchronously on the game thread, and the disposed check
			// skips adding the scene object if the component was disposed before the delegate ran.
			context.Game.Platform.GameThreadEnvironment.SynchronizationContext.Send(delegate
			{
				if (!_isDisposed)
				{
					context.GameScene.AddChild(_footer.SlotFooter.SceneObject);
				}
			}, null);
		}

		protected virtual ISlotFooter CreateFooterScene()
		{
			// Either spin-skin feature selects the skinned footer. CreateFooterScene always asks
			// for the landscape footer.
			var spinSkinEnabled = _featuresChecker.IsEnabled(FeatureType.SpinSkin) || _featuresChecker.IsEnabled(FeatureType.DynamicSpinSkin);
			var attributes = GetPathAttributes(spinSkinEnabled);
			return GetFooter(attributes);
		}

		/// <summary>
		/// Returns "Skinable" when skinning is on and an empty string otherwise; the control
		/// factory receives the value as the control's attributes.
		/// </summary>
		protected string GetPathAttributes(bool isSpinSkinEnabled)
		{
			if (!isSpinSkinEnabled)
			{
				return string.Empty;
			}

			return PathSuffix;
		}

		protected ISlotFooter GetFooter(string attributes, bool isPortrait = false)
		{
			if (!isPortrait)
			{
				return GetLandscapeFooter(attributes);
			}

			return GetPortraitFooter(attributes);
		}

		private ISlotFooter GetLandscapeFooter(string attributes)
		{
			ISlotFooterBase slotFooter;
			// The V2 footer also gets a feature holder, published in a "holdersReady" event. Both
			// landscape variants then get the three skinable updates, while the portrait path
			// applies only the features update, and only for V2.
			if (_faceliftFeatureChecker.IsLobbyV2Enabled())
			{
				var footerV2 = _controlFactory.CreateAndInitialize<Slots.Common.SlotUi.Footer.Landscape.FooterV2UiControl>(attributes);  
				slotFooter = footerV2;
				_slotFooterFeatureHolder = new SlotFooterFeatureHolder(footerV2.FeatureButtonHolder);
				_eventAggregator.PublishAsync("holdersReady", EventPayload.New()
					.With("holdersReadyRequestKey", new HoldersReadyRequest(new List<ISmartContentHolder> { _slotFooterFeatureHolder })));
			}
			else
			{
				slotFooter = _controlFactory.CreateAndInitialize<Slots.Common.SlotUi.Footer.Landscape.FooterUiControl>(attributes);
			}

			_skinableUnitKeeper.UpdateSkinableBottomPanel(slotFooter);
			_skinableUnitKeeper.UpdateSkinEntranceUi(slotFooter);
			_skinableUnitKeeper.UpdateFooterFeaturesUi(slotFooter);
			return slotFooter;
		}

		private ISlotFooter GetPortraitFooter(string attributes)
		{
			if (_faceliftFeatureChecker.IsLobbyV2Enabled())
			{
				var footerV2 = _controlFactory.CreateAndInitialize<Slots.Common.SlotUi.Footer.Portrait.FooterPortraitV2UiControl>(attributes);
				_skinableUnitKeeper.UpdateFooterFeaturesUi(footerV2);
				_slotFooterFeatureHolder = new SlotFooterFeatureHolder(footerV2.FeatureButtonHolder);
				_eventAggregator.PublishAsync("holdersReady", EventPayload.New()
					.With("holdersReadyRequestKey", new HoldersReadyRequest(new List<ISmartContentHolder> { _slotFooterFeatureHolder })));
				return footerV2;
			}

			return _controlFactory.CreateAndInitialize<Slots.Common.SlotUi.Footer.Portrait.FooterPortraitUiControl>(attributes);
		}

		public override void Subscribe()
		{
			if (_footer != null)
			{
				_footer.ControlsEnabled += FooterStateChanged;
			}

			if (_autoSpinPanelPanelController != null)
			{
				MachineEnvironment.EventAggregator.AddListener(_autoSpinPanelPanelController);
			}
			base.Subscribe();
		}

		public override void Unsubscribe()
		{
			if (_footer != null)
			{
				_footer.ControlsEnabled -= FooterStateChanged;
			}
			if (_autoSpinPanelPanelController != null)
			{
				MachineEnvironment.EventAggregator.RemoveListener(_autoSpinPanelPanelController);
			}
			base.Unsubscribe();
		}

		/// <summary>
		/// Requires Load to have set _footer. Storing the bet manager here is what later lets
		/// TryMaxSpin compare coins with the total bet.
		/// </summary>
		public override void Initialize()
		{

			GameFeatureManager betManager = MachineEnvironment.BetManager;
			_footer.ResetWin();
			_featureManager = betManager;
			_footer.SetTotalBet(betManager.TotalFeatureValue);
			_footer.SetBet(betManager.FeatureValue);
			_footer.SetMaxBetValue(betManager.MaxFeatureValue);
			_footer.SetLinesCount(betManager.LinesCount);
			_footer.SetBalance(_gameSession.CurrentCoins);
		}

		/// <summary>
		/// Refuses during free spins or re-spins. With too few coins, for example 500 against a
		/// total bet of 1000, it shows "outOfMoney" and returns false; otherwise the result of
		/// showing the "show" message decides.
		/// </summary>
		protected virtual bool TryMaxSpin()
		{
			if (_footer.IsFreeSpins || _footer.IsReSpins)
			{
				return false;
			}

			if (_gameSession.CurrentCoins < _featureManager.TotalFeatureValue)
			{
				_footer.ShowInfoMessage("outOfMoney");
				return false;
			}

			return _footer.ShowInfoMessage("show");
		}

		/// <summary>
		/// Builds the SpinStopFooter through PostConstructionFactory around the given footer scene;
		/// derived footers can override it.
		/// </summary>
		protected virtual SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
		{
			return PostConstructionFactory.Create(() => new SpinStopFooter(IsAutoSpinsEnabled, _eventAggregator, _faceliftFeatureChecker),
				footerScene);
		}

		/// <summary>
		/// The content manager is disposed and then nulled, so a second Unload does not dispose it
		/// again.
		/// </summary>
		public override void Unload(LoadContext context)
		{
			_footer?.Unload();
			_contentManager?.Dispose();
			_contentManager = null;
		}

		/// <summary>
		/// Relays the footer's ControlsEnabled change as a FooterControlsEnabledEvent while the
		/// component is subscribed.
		/// </summary>
		private void FooterStateChanged(bool isEnabled)
		{
			_eventAggregator.SendMessage(new FooterControlsEnabledEvent(isEnabled));
		}

		public override void Dispose()
		{
			base.Dispose();

			_slotFooterFeatureHolder?.Dispose();
			_footer?.Dispose();
		}
	}
}
