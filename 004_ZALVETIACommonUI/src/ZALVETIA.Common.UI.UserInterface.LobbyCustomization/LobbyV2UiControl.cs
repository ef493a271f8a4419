/*
 * Wraps the lobby scene. It finds the lobby's holder nodes by id, builds one scroll area for the
 * spotlight holder and one for the all-slots holder, and passes both areas' slot-viewed callbacks
 * out through one public delegate. Bottom-panel items from the left, center and right containers
 * play in or out together, and the extra-fun item is swapped against them. Center views change by
 * sending events to two state machines. InitializeScrollAreas must run before the resize and
 * recalculation calls, because those use the scroll-area fields without a null check.
 */
using System;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Navigation;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using Slots.Common.StatesApplierSystem;
using Slots.Common.StatesApplierSystem.StateAppliers;
using Slots.Common.Utils;
using ZALVETIA.Common.UI.UserInterface.LobbyCustomization.ScrollArea;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization
{
	[SceneResource("LobbyCustomization/LobbyStructure/lobbyStructure.object")]
	public class LobbyV2UiControl : UiControl, IBackgroundSound, IStatesApplierRegistration, INavigationBackSupport
	{
		/// <summary>
		/// Event names for the lobby's center state machines; the CenterStates_* and
		/// CenterTabStates_* methods below pass the same strings as literals, so a change here has
		/// to be made there as well.
		/// </summary>
		public static class States
		{
			public const string Show = "show";
			public const string Hide = "hide";
			public const string Spotlight = "spotlight";
			public const string ToAllSlots = "toAllSlots";
			public const string AllSlots = "allSlots";
			public const string ToSpotlight = "toSpotlight";
		}

		/// <summary>
		/// Invoked with (slotId, position, groupLabel) whenever either scroll area reports a viewed
		/// slot; both areas share this one delegate.
		/// </summary>
		public System.Action<int, int, string> SlotViewed;
		private LobbyCenterScrollArea _centerPanelSpotlightScrollArea;
		private LobbyCenterScrollArea _centerPanelAllSlotsScrollArea;

		protected ControlNode _backgroundHolder;
		protected ControlNode _centerStates;
		/// <summary>
		/// The three bottom holders are the outer bounds elements; the public Bottom*Holder
		/// properties return the inner containers found inside them, not these nodes.
		/// </summary>
		protected BoundsLayoutElementNode _bottomRightHolder;
		protected BoundsLayoutElementNode _bottomCenterHolder;
		protected BoundsLayoutElementNode _bottomLeftHolder;
		protected ContainerNode _extraFunPopupHolder;
		protected LinearLayoutGroupNode _topHolder;
		protected ControlNode _centerTabStates;
		protected LinearLayoutGroupNode _bottomRightContainer;
		protected LinearLayoutGroupNode _bottomCenterContainer;
		protected LinearLayoutGroupNode _bottomLeftContainer;
		protected LinearLayoutGroupNode _allSlotsHolder;
		protected LinearLayoutGroupNode _spotlightHolder;

		public ControlNode BackgroundHolder => _backgroundHolder;
		public LinearLayoutGroupNode SpotlightHolder => _spotlightHolder;
		public LinearLayoutGroupNode AllSlotsHolder => _allSlotsHolder;
		public LinearLayoutGroupNode TopPanelHolder => _topHolder;
		public LinearLayoutGroupNode BottomLeftHolder => _bottomLeftContainer;
		public LinearLayoutGroupNode BottomCenterHolder => _bottomCenterContainer;
		public LinearLayoutGroupNode BottomRightHolder => _bottomRightContainer;
		public ContainerNode ExtraFunHolder => _extraFunPopupHolder;
		public ControlNode CenterTabStates => _centerTabStates;
		private IStateApplier StateApplier { get; set; }

		/// <summary>
		/// Private aliases of _spotlightHolder and _allSlotsHolder, so the scroll areas and Dispose
		/// act on the same nodes the public properties expose.
		/// </summary>
		private LinearLayoutGroupNode CenterPanelSpotlightHolder => _spotlightHolder;
		private LinearLayoutGroupNode CenterPanelAllSlotsHolder => _allSlotsHolder;

		public LobbyV2UiControl(AbstractNode rootNode) : base(rootNode)
		{
		}

		public void PlayMusic()
		{
		}

		public void StopMusic()
		{
		}

		/// <summary>
		/// Forwards the new viewport width to both scroll areas; throws NullReferenceException if
		/// InitializeScrollAreas has not run yet.
		/// </summary>
		public void OnChangeScreenRatio(int viewportWidth)
		{
			_centerPanelSpotlightScrollArea.OnChangeScreenRatio(viewportWidth);
			_centerPanelAllSlotsScrollArea.OnChangeScreenRatio(viewportWidth);
		}

		public void CalculateScrollAreas()
		{
			_centerPanelSpotlightScrollArea.CalculateScrollArea();
			_centerPanelAllSlotsScrollArea.CalculateScrollArea();
		}

		/// <summary>
		/// Each call builds two new areas over the spotlight and all-slots holders, starting at
		/// Size.Empty and the given width, and subscribes OnSlotViewed so both feed the single
		/// SlotViewed delegate.
		/// </summary>
		public void InitializeScrollAreas(int viewportWidth)
		{
			_centerPanelSpotlightScrollArea = new LobbyCenterScrollArea(Game, Size.Empty, CenterPanelSpotlightHolder, viewportWidth);
			_centerPanelAllSlotsScrollArea = new LobbyCenterScrollArea(Game, Size.Empty, CenterPanelAllSlotsHolder, viewportWidth);
			_centerPanelSpotlightScrollArea.SlotViewed += OnSlotViewed;
			_centerPanelAllSlotsScrollArea.SlotViewed += OnSlotViewed;
		}

		private void OnSlotViewed(int slotId, int position, string groupLabel)
		{
			SlotViewed?.Invoke(slotId, position, groupLabel);
		}

		/// <summary>
		/// Shows the extra-fun item at once and then returns the bottom-panel outro task;
		/// CancelExtraFunStateAsync reverses the swap and uses the default zero delay.
		/// </summary>
		public Task ApplyExtraFunStateAsync(CancellationToken cancellationToken)
		{
			ExtraFunIntro();
			return BottomPanelOutroAsync(cancellationToken);
		}

		public Task CancelExtraFunStateAsync(CancellationToken cancellationToken)
		{
			ExtraFunOutro();
			return BottomPanelIntroAsync(cancellationToken);
		}

		/// <summary>
		/// Items are gathered in left, center, right order. When the delay is non-zero it is waited
		/// before every item, including the first: with 3 items and 100 ms, each Intro comes after
		/// its own 100 ms wait, about 300 ms in all. With 0, every item plays in one pass.
		/// </summary>
		public async Task BottomPanelIntroAsync(CancellationToken cancellationToken, int delayBetweenEachItemIntroMs = 0)
		{
			var itemsCollection = new List<BottomPanel.IBottomPanelItem>();
			itemsCollection.AddRange(BottomLeftHolder.GetChildrenOfTypeInOrder<BottomPanel.IBottomPanelItem>());
			itemsCollection.AddRange(BottomCenterHolder.GetChildrenOfTypeInOrder<BottomPanel.IBottomPanelItem>());
			itemsCollection.AddRange(BottomRightHolder.GetChildrenOfTypeInOrder<BottomPanel.IBottomPanelItem>());

			foreach (var item in itemsCollection)
			{
				if (delayBetweenEachItemIntroMs != 0)
					await GameTimer.Wait(delayBetweenEachItemIntroMs, FramePulse, cancellationToken);

				item.Intro();
			}
		}

		/// <summary>
		/// Same left, center, right gathering as the intro, but every Outro runs at once, so the
		/// returned task is already complete.
		/// </summary>
		public Task BottomPanelOutroAsync(CancellationToken cancellationToken)
		{
			var itemsCollection = new List<BottomPanel.IBottomPanelItem>();
			itemsCollection.AddRange(BottomLeftHolder.GetChildrenOfTypeInOrder<BottomPanel.IBottomPanelItem>());
			itemsCollection.AddRange(BottomCenterHolder.GetChildrenOfTypeInOrder<BottomPanel.IBottomPanelItem>());
			itemsCollection.AddRange(BottomRightHolder.GetChildrenOfTypeInOrder<BottomPanel.IBottomPanelItem>());

			foreach (var item in itemsCollection)
			{
				item.Outro();
			}

			return Task.CompletedTask;
		}

		/// <summary>
		/// Acts only on the first bottom-panel item under the extra-fun holder; the
		/// null-conditional call does nothing when there is none.
		/// </summary>
		public void ExtraFunIntro()
		{
			ExtraFunHolder.GetFirstChildOfType<BottomPanel.IBottomPanelItem>()?.Intro();
		}

		public void ExtraFunOutro()
		{
			ExtraFunHolder.GetFirstChildOfType<BottomPanel.IBottomPanelItem>()?.Outro();
		}

		/// <summary>
		/// Selects the first center button in child order; nothing happens if the center container
		/// has no such button.
		/// </summary>
		public void BottomPanelCenterSelectFirst()
		{
			BottomCenterHolder.GetChildrenOfTypeInOrder<BottomPanel.IBottomCenterButton>().FirstOrDefault()?.AnimSelect();
		}


		/// <summary>
		/// Creates a new LobbyV2StateApplier for this control and registers it; Dispose later
		/// disposes the instance held in StateApplier.
		/// </summary>
		public void RegisterToStatesApplier(IStatesApplierService statesApplierService)
		{
			StateApplier = new LobbyV2StateApplier(this);
			statesApplierService.RegisterStateApplier(StateApplier);
		}

		/// <summary>
		/// Posts the transition event and returns the task, so the caller can await it; the
		/// synchronous CenterTabStates_* methods below send the same names without a task.
		/// </summary>
		public Task CenterTabStates_ToSpotlightAsync()
			=> _centerTabStates.PostStateMachineEventAsync("toSpotlight");

		public Task CenterTabStates_ToAllSlotsAsync()
			=> _centerTabStates.PostStateMachineEventAsync("toAllSlots");

		public bool OnNavigateBack()
		{
			return false;
		}

		/// <summary>
		/// The base class is disposed first; the rest runs only for explicit disposal. It clears
		/// both slot holders, unhooks OnSlotViewed and disposes each scroll area. The null checks
		/// cover a control whose scroll areas were never initialized.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			if (!disposing)
			{
				return;
			}

			CenterPanelSpotlightHolder.RemoveAllChildren();
			CenterPanelAllSlotsHolder.RemoveAllChildren();

			if (_centerPanelAllSlotsScrollArea != null)
			{
				_centerPanelAllSlotsScrollArea.SlotViewed -= OnSlotViewed;
				_centerPanelAllSlotsScrollArea.Dispose();
			}

			if (_centerPanelSpotlightScrollArea != null)
			{
				_centerPanelSpotlightScrollArea.SlotViewed -= OnSlotViewed;
				_centerPanelSpotlightScrollArea.Dispose();
			}

			StateApplier?.Dispose();

		}

		public void CenterStates_Show()
			=> _centerStates.StateMachine.SendEvent("show");
		public void CenterStates_Hide()
			=> _centerStates.StateMachine.SendEvent("hide");
		public void CenterTabStates_Spotlight()
			=> _centerTabStates.StateMachine.SendEvent("spotlight");
		public void CenterTabStates_ToAllSlots()
			=> _centerTabStates.StateMachine.SendEvent("toAllSlots");
		public void CenterTabStates_AllSlots()
			=> _centerTabStates.StateMachine.SendEvent("allSlots");
		public void CenterTabStates_ToSpotlight()
			=> _centerTabStates.StateMachine.SendEvent("toSpotlight");
		
		/// <summary>
		/// Lookups are nested: centerTabStates is searched inside centerStates, the slot holders
		/// inside centerTabStates, and each bottom container inside its holder, so every parent has
		/// to be assigned before its children. The base call comes last, after all fields are set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_backgroundHolder = _sceneObject.FindById<ControlNode>("BackgroundHolder");
			_centerStates = _sceneObject.FindById<ControlNode>("centerStates");
			_bottomRightHolder = _sceneObject.FindById<BoundsLayoutElementNode>("bottomRightHolder");
			_bottomCenterHolder = _sceneObject.FindById<BoundsLayoutElementNode>("bottomCenterHolder");
			_bottomLeftHolder = _sceneObject.FindById<BoundsLayoutElementNode>("bottomLeftHolder");
			_extraFunPopupHolder = _sceneObject.FindById<ContainerNode>("ExtraFunPopupHolder");
			_topHolder = _sceneObject.FindById<LinearLayoutGroupNode>("TopHolder");
			_centerTabStates = _centerStates.FindById<ControlNode>("centerTabStates");
			_bottomRightContainer = _bottomRightHolder.FindById<LinearLayoutGroupNode>("bottomRightContainer");
			_bottomCenterContainer = _bottomCenterHolder.FindById<LinearLayoutGroupNode>("bottomCenterContainer");
			_bottomLeftContainer = _bottomLeftHolder.FindById<LinearLayoutGroupNode>("bottomLeftContainer");
			_allSlotsHolder = _centerTabStates.FindById<LinearLayoutGroupNode>("allSlotsHolder");
			_spotlightHolder = _centerTabStates.FindById<LinearLayoutGroupNode>("spotlightHolder");
			base.InitializeComponents();
		}
	}
}
