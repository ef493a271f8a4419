/*
 * Implements the regular palace items panel as a side bar whose open state is read from its state
 * machine: Appear or Static means open. Showing posts Appear and can be awaited, while hiding only
 * sends Hide. While the panel is open, wheel events inside the projected screen area are accepted.
 * Item cards are added to and removed from the items bar layout, and its active changes are raised
 * again through OnItemsActiveChanged.
 */
using ZALVETIA.Common.UI.Model.Palace;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UpgradeItemsPanel
{
    [SceneResource("Palace/UiComponents/sideBar.object", AsyncStates.PreloadOnSetup)]
    public partial class PalaceRegularItemsPanelUiControl : UiControl, IPalaceItemsPanelUiControl
    {
        protected ControlNode _dim;
        protected ButtonNode _buildAllBtn;
        protected ControlNode _sideBar;
        protected ControlNode _curtainControl;
        protected ControlNode _fakeButton;
        protected ButtonNode _closeArrow;
        protected LinearLayoutGroupNode _itemsBar;
        protected ControlNode _curtain;

        /// <summary>
        /// Reflects whether the items bar node is active. OnItemsActiveChanged reports each change
        /// once OnInitialize has subscribed.
        /// </summary>
        public bool ItemsHolderActive => _itemsBar.Active;
        public event Action OnItemsActiveChanged;

        public static class States
        {
            public const string Active = "active";
            public const string On = "on";
            public const string Off = "off";
            public const string Dimmed = "dimmed";
            public const string Empty = "empty";
            public const string Appear = "appear";
            public const string Static = "static";
            public const string Hide = "hide";
            public const string Nothing = "nothing";
            public const string Anim = "anim";
            public const string Default = "default";
            public const string Out = "Out";
            public const string In = "In";
            public const string InRepeat = "In_repeat";
            public const string OutRepeat = "Out_repeat";
            public const string Up = "up";
            public const string Show = "show";
        }

        public ButtonNode ClosePanelButton => _closeArrow;
        public ButtonNode BuildAllButton => _buildAllBtn;
        public bool PanelIsOpened => _sideBar.IsInState(States.Appear) || _sideBar.IsInState(States.Static);


        public PalaceRegularItemsPanelUiControl(AbstractNode rootNode) : base(rootNode)
        {

        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The handler ignores the changed node and only raises OnItemsActiveChanged.
            _itemsBar.ActiveChanged += (s) => OnItemsActiveChanged?.Invoke();
        }

        public override void DispatchEvent(Event e)
        {
            // Only wheel events are handled, and only while the panel is open. The touchable area
            // is widened to the current projection's rectangle, and a wheel event whose touch lies
            // inside it is accepted and returned from. Other events are not accepted by this
            // override.
            if (PanelIsOpened && e is WheelEvent)
            {
                TouchableArea = Game.GetCurrentProjection().ToRectangle();
                if (IsInPoint((e as WheelEvent).Touch.Location))
                {
                    e.Accept();
                    return;
                }
            }
        }

        public Task ShowPanelAsync(CancellationToken token)
        {
            // Appear is posted unless the side bar is already appearing. A second call while
            // appearing returns a completed task, while from Static the call posts Appear again.
            if (!_sideBar.IsInState(States.Appear))
                return _sideBar.PostStateMachineEventAsync(States.Appear, token);
            return Task.CompletedTask;
        }

        public Task HidePanelAsync(CancellationToken token)
        {
            // Hide is sent synchronously, so the returned task is already complete and does not
            // wait for the hide state to finish.
            SideBar_Hide();
            return Task.CompletedTask;
        }

        /// <summary>
        /// This panel shows no in-progress or completed item state, so both calls complete at once.
        /// </summary>
        public Task ShowItemsInProgressState(CancellationToken token)
        {
            return Task.CompletedTask;
        }

        public Task ShowItemsCompletedState(CancellationToken token)
        {
            return Task.CompletedTask;
        }

        public Task ShowBuildAllButtonAsync(CancellationToken token)
        {
            // Show is posted only from Hide or Empty, and Hide only from Show or Up. From any
            // other state the call returns a completed task without sending an event.
            if (_buildAllBtn.IsInState(States.Hide) || _buildAllBtn.IsInState(States.Empty))
                return _buildAllBtn.PostStateMachineEventAsync(States.Show, token);
            return Task.CompletedTask;
        }
        public Task HideBuildAllButtonAsync(CancellationToken token)
        {
            if (_buildAllBtn.IsInState(States.Show) || _buildAllBtn.IsInState(States.Up))
                return _buildAllBtn.PostStateMachineEventAsync(States.Hide, token);
            return Task.CompletedTask;
        }

        public void BlockPanel()
        {
            FakeButton_Off();
        }

        public void UnblockPanel()
        {
            FakeButton_Default();
        }

        /// <summary>
        /// This panel accepts glow and explosion counts and ignores them.
        /// </summary>
        public void SetItemGlow(int itemsCount)
        {
        }

        public void SetItemExplosion(int itemsCount)
        {
        }

        public void InsertItem(LayoutElementUiControl item)
        {
            // AddLayoutElementAsChild lets the items bar lay the item out, and RemoveItem takes
            // the same control back out of the bar.
            _itemsBar.AddLayoutElementAsChild(item);
        }

        public void RemoveItem(LayoutElementUiControl item)
        {
            _itemsBar.RemoveChild(item);
        }
    }
}
