/*
 * Drives the lobby button for hatching gifts: a clickable button with three scroll holders (left,
 * center, right) and a tooltip, each backed by a scene state machine. InitializeComponents looks
 * the scene nodes up by id, then OnInitialize hooks the button click and maps the holders to
 * indexes 0 to 2. Public methods turn lobby states (ready, loading, locked, maintenance) and
 * tooltip requests into events sent to those state machines. Intro and Outro work on the scroll
 * controls inside the holders or in AllScrolls.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.UserCenter.TabButtons;
using Monosyne;
using Monosyne.Dev;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using System.Linq;
using ZALVETIA.Common.UI.UserInterface.LobbyCustomization.BottomPanel;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.HatchingGifts
{
    [SceneResource("UserCenterTabButtons/ScrollsButton/scrollsHolder.object")]
    public class HatchingGiftsButtonUiControl : UiControl, IUserCenterTabButtonUiControl, IBottomPanelItem
    {
        public static class States
        {
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Idle = "idle";
            public const string Locked = "locked";
            public const string Maintenance = "maintenance";
            public const string Outro = "outro";
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Unlock = "unlock";
            public const string Extra = "extra";
            public const string Open = "open";
            public const string Up = "up";
        }

        public event Action Clicked;
        /// <summary>
        /// Holders keyed by position: 0 is left, 1 is center and 2 is right. The dictionary stays
        /// null until OnInitialize builds it.
        /// </summary>
        public Dictionary<int, RenderStatesNode> AllScrollHolders;
        /// <summary>
        /// Scroll controls keyed by int; Outro and SetAllScrollsEmpty act on every entry present
        /// and skip null values.
        /// </summary>
        public readonly Dictionary<int, HatchingGiftsScrollUiControl> AllScrolls = new Dictionary<int, HatchingGiftsScrollUiControl>();

        protected ControlNode _scrollHoldersStates;
        protected ControlNode _tooltip;
        protected ButtonNode _scrollsButton;
        protected RenderStatesNode _scrollHolderLeft;
        protected RenderStatesNode _scrollHolderCenter;
        protected RenderStatesNode _scrollHolderRight;
        protected ControlNode _tooltipStates;
        protected MultilineBitmapTextNode _levelOpen;

        /// <summary>
        /// Pause after each scroll's intro, so the three scrolls start one after another about 100
        /// ms apart.
        /// </summary>
        private const int ScrollIntroDelayMs = 100; 
        public ControlNode Tooltip => _tooltip;

        public HatchingGiftsButtonUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }
        
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _scrollsButton.Clicked += ScrollButtonClicked;
            // The holder fields are filled by InitializeComponents, so this map holds whatever
            // those lookups returned.
            AllScrollHolders = new Dictionary<int, RenderStatesNode>()
            {
                {0, _scrollHolderLeft},
                {1, _scrollHolderCenter},
                {2, _scrollHolderRight}
            };
        }

        /// <summary>
        /// Ready and loading both send the intro event to the holders' state machine, so the two
        /// look the same on this button.
        /// </summary>
        public void SetStateReady()
        {
            ScrollHoldersStates_Intro();
        }

        public void SetStateLoading()
        {
            ScrollHoldersStates_Intro();
        }

        public void SetStateLocked()
        {
            ScrollHoldersStates_Locked();
        }

        public void SetStateMaintenance()
        {
            ScrollHoldersStates_Maintenance();
        }

        /// <summary>
        /// Shows the level as plain integer text in the tooltip; for example, 12 becomes "12".
        /// </summary>
        public void SetLockLevel(int level)
        {
            _levelOpen.TextRenderer.Text = level.ToString();
        }

        public void HideTooltip()
        {
            Tooltip_Hide();
        }

        /// <summary>
        /// Switches the tooltip content to its unlock state before showing it, so the tooltip
        /// appears with that content already selected.
        /// </summary>
        public void ShowLockedTooltip()
        {
            TooltipStates_Unlock();
            Tooltip_Show();
        }
        
        /// <summary>
        /// Starts the intro of the first HatchingGiftsScrollUiControl child of the holder and
        /// returns a wait of ScrollIntroDelayMs on FramePulse. A holder with no such child
        /// completes at once and adds no delay.
        /// </summary>
        private Task IntroScrollInHolderAsync(ContainerNode scrollHolder)
        {
            var scroll = scrollHolder.GetChildrenOfType<HatchingGiftsScrollUiControl>().FirstOrDefault();
            if (scroll == null) 
                return Task.CompletedTask;

            scroll.Intro();

            return GameTimer.Wait(ScrollIntroDelayMs, FramePulse, CancellationToken.None);
        }

        /// <summary>
        /// Because this is async void, callers cannot await it or see its failures, so any
        /// exception from the staggered intros is caught and logged here. Holders run left, center,
        /// right: with all three filled, the right scroll starts about 200 ms after the left one.
        /// </summary>
        public async void Intro()
        {
            try
            {
                await IntroScrollInHolderAsync(_scrollHolderLeft);
                await IntroScrollInHolderAsync(_scrollHolderCenter);
                await IntroScrollInHolderAsync(_scrollHolderRight);
            }
            catch (Exception exception)
            {
                Log.Error("Error during intro on hatching gifts lobby button", exception);
            }
        }
        
        public void Outro()
        {
            // Puts each scroll back into its empty scroll state; unlike SetAllScrollsEmpty, this
            // leaves visibility, rays and timer states unchanged.
            AllScrolls.ForEach(scroll =>
            {
                scroll.Value?.EmptyScroll();
            });
        }

        public void Static()
        {
        }
        
        public void Empty()
        {
        }

        public void SetAllScrollsEmpty()
        {
            AllScrolls.ForEach(scroll =>
            {
                scroll.Value?.SetEmptySlot();
            });
        }

        /// <summary>
        /// Passes the button's click on as this control's Clicked event; nothing happens when no
        /// handler is attached.
        /// </summary>
        private void ScrollButtonClicked()
        {
            Clicked?.Invoke();
        }

        protected override void Dispose( bool disposing )
        {
            // Detaches the handler added in OnInitialize, so the button no longer calls into a
            // disposed control.
            _scrollsButton.Clicked -= ScrollButtonClicked;
            
            base.Dispose( disposing );
        }

        #region StatesExts
        /// <summary>
        /// Each helper sends one event name to one state machine, and the names match the States
        /// constants.
        /// </summary>
        public void ScrollHoldersStates_Empty()
        {
            _scrollHoldersStates.StateMachine.SendEvent("empty");
        }

        public void ScrollHoldersStates_Intro()
        {
            _scrollHoldersStates.StateMachine.SendEvent("intro");
        }

        public void ScrollHoldersStates_Idle()
        {
            _scrollHoldersStates.StateMachine.SendEvent("idle");
        }

        public void ScrollHoldersStates_Locked()
        {
            _scrollHoldersStates.StateMachine.SendEvent("locked");
        }

        public void ScrollHoldersStates_Maintenance()
        {
            _scrollHoldersStates.StateMachine.SendEvent("maintenance");
        }

        public void ScrollHoldersStates_Outro()
        {
            _scrollHoldersStates.StateMachine.SendEvent("outro");
        }

        public void Tooltip_Default()
        {
            _tooltip.StateMachine.SendEvent("default");
        }

        public void Tooltip_Show()
        {
            _tooltip.StateMachine.SendEvent("show");
        }

        public void Tooltip_Hide()
        {
            _tooltip.StateMachine.SendEvent("hide");
        }

        public void TooltipStates_Unlock()
        {
            _tooltipStates.StateMachine.SendEvent("unlock");
        }

        public void TooltipStates_Extra()
        {
            _tooltipStates.StateMachine.SendEvent("extra");
        }

        public void TooltipStates_Open()
        {
            _tooltipStates.StateMachine.SendEvent("open");
        }

        public void ScrollsButton_Up()
        {
            _scrollsButton.StateMachine.SendEvent("up");
        }
        #endregion
        
        protected override void InitializeComponents()
        {
            // Child lookups search inside their parent node, so each parent must be found first:
            // scrollHoldersStates before the holders, tooltip before tooltipStates, and
            // tooltipStates before levelOpen.
            _scrollHoldersStates = _sceneObject.FindById<ControlNode>("scrollHoldersStates");
            _tooltip = _sceneObject.FindById<ControlNode>("tooltip");
            _scrollsButton = _sceneObject.FindById<ButtonNode>("scrollsButton");
            _scrollHolderLeft = ((AbstractNode)_scrollHoldersStates).FindById<RenderStatesNode>("scrollHolderLeft");
            _scrollHolderCenter = ((AbstractNode)_scrollHoldersStates).FindById<RenderStatesNode>("scrollHolderCenter");
            _scrollHolderRight = ((AbstractNode)_scrollHoldersStates).FindById<RenderStatesNode>("scrollHolderRight");
            _tooltipStates = ((AbstractNode)_tooltip).FindById<ControlNode>("tooltipStates");
            _levelOpen = ((AbstractNode)_tooltipStates).FindById<MultilineBitmapTextNode>("levelOpen");
            base.InitializeComponents();
        }
    }
}
