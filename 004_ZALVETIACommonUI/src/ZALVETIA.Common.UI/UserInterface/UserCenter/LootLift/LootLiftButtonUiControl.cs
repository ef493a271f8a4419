/*
 * Controls the loot-lift tab button in the user center. InitializeComponents resolves a tree of
 * state-machine nodes, and the public SetState, Show and Hide methods turn lobby conditions into
 * events on those nodes. isExtraSetIcon chooses the golden-deck variant of each button state.
 * UpdateTimer writes the cooldown text, and the timer and text visibility depend on whether the
 * look machine is in the v2 state. Clicks on the inner tab button are re-raised through Clicked.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using ZALVETIA.Common.UI.UserInterface.UserCenter.TabButtons;
using Monosyne.Ext;
using Monosyne.Fsm;
using System;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.LootLift
{
    [SceneResource(
        "UserCenterTabButtons/ElevatorIcon/icon.object")]
    public class LootLiftButtonUiControl : UiControl, IUserCenterTabButtonUiControl
    {
        /// <summary>
        /// Several names are shared by more than one machine. Show and Hide go to both the timer
        /// and the tooltip nodes, and Unlock goes to both the tab button and the tooltip states.
        /// </summary>
        public static class States
        {
            public const string V1 = "v1";
            public const string V2 = "v2";

            public const string Pet = "pet";
            public const string Empty = "empty";
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up = "up";
            public const string DisTxt = "DisTxt";
            public const string MaintenanceTxt = "maintenanceTxt";
            public const string Loading = "Loading";

            public const string Unlock = "unlock";
            public const string Static = "static";
            public const string GoldenDeckunlock = "goldenDeckunlock";
            public const string GoldenDeckstatic = "goldenDeckstatic";

            public const string GoldenDeckUp = "goldenDeckUp";
            public const string GoldenDeckDown = "goldenDeckDown";
            public const string GoldenDeckHover = "goldenDeckHover";

            public const string Hide = "hide";
            public const string Show = "show";

            public const string Short = "short";
            public const string Long = "long";

            public const string ShowText = "showText";
            public const string HideText = "hideText";

            public const string Default = "default";
            public const string Extra = "extra";
            public const string Open = "open";
        }

        /// <summary>
        /// Read-only access to the tooltip node found under the tab button; it is null until
        /// InitializeComponents has run.
        /// </summary>
        public ControlNode Tooltip
        {
            get { return _tooltip; }
        }

        /// <summary>
        /// These nodes form a tree. The tab button sits under the look states, the timer, icon,
        /// text visibility and tooltip sit under the tab button, and the text nodes sit under the
        /// timer format and tooltip states.
        /// </summary>
        protected ControlNode _lootLiftLookStates;
        protected ButtonNode _tabButton;
        protected ControlNode _timerStates;
        protected ContainerNode _elevator_icon;
        protected ControlNode _textVisibilityStates;
        protected ControlNode _tooltip;
        protected ControlNode _timerFormatStates;
        protected ControlNode _tooltipStates;
        protected BitmapTextNode _cooldown;
        protected BitmapTextNode _hours;
        protected MultilineBitmapTextNode _levelOpen;

        public LootLiftButtonUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The lambda reads Clicked at click time, so subscribers added after initialization
            // are still called, and a click with no subscribers does nothing.
            _tabButton.Clicked += () => Clicked?.Invoke();
        }

        public void SetStateReady()
        { }

        /// <summary>
        /// true sends goldenDeckUp and false sends up; the same choice is made in SetStateStatic
        /// and ShowUnlockLabel.
        /// </summary>
        public void SetStateReady(bool isExtraSetIcon)
        {
            if (isExtraSetIcon)
            {
                TabButton_GoldenDeckUp();
            }
            else
            {
                TabButton_Up();
            }

        }

        public void SetStateLoading()
        {
            TabButton_Loading();
        }

        public void SetStateLocked()
        {
            TabButton_DisTxt();
        }

        /// <summary>
        /// The level is written with int.ToString, which uses the current culture. The text only
        /// shows once the tooltip is in its unlock state.
        /// </summary>
        public void SetLockLevel(int level)
        {
            _levelOpen.TextRenderer.Text = level.ToString();
        }

        public void SetStateMaintenance()
        {
            TabButton_MaintenanceTxt();
        }

        public void SetStateStatic(bool isExtraSetIcon)
        {
            if (isExtraSetIcon)
            {
                TabButton_GoldenDeckstatic();
            }
            else
            {
                TabButton_Static();
            }

        }

        /// <summary>
        /// In the v2 look, hiding the timer shows the text, and ShowTimer does the reverse. In the
        /// v1 look the text visibility is left unchanged and only the timer machine gets the event.
        /// </summary>
        public void HideTimer()
        {
            if (IsLobbyCustomizationState)
            {
                TextVisibilityStates_ShowText();
            }

            TimerStates_Hide();
        }

        public void ShowTimer()
        {
            if (IsLobbyCustomizationState)
            {
                TextVisibilityStates_HideText();
            }

            TimerStates_Show();
        }

        public void ShowUnlockLabel(bool isExtraSetIcon)
        {
            if (isExtraSetIcon) 
            {
                TabButton_GoldenDeckunlock();
            }
            else 
            {
                TabButton_Unlock();
            }
        }

        public void HideTooltip()
        {
            Tooltip_Hide();
        }

        /// <summary>
        /// The tooltip content state is set before the tooltip is shown, so it appears with the
        /// matching text.
        /// </summary>
        public void ShowLockedTooltip()
        {
            TooltipStates_Unlock();
            Tooltip_Show();
        }

        public void ShowEntranceReadyTooltip()
        {
            TooltipStates_Open();
            Tooltip_Show();
        }

        public void ShowEntranceToBuyTooltip()
        {
            TooltipStates_Extra();
            Tooltip_Show();
        }

        /// <summary>
        /// Spans up to and including one hour show rounded minutes. 59m31s gives 59.52, which
        /// rounds to "60m", and exactly 1h also gives "60m". Math.Round rounds midpoints to even,
        /// so 2m30s shows "2m". Under one full minute, the seconds component is shown with a
        /// minimum of 1, so 0.4s and negative spans show "1s". Over one hour, hours are floored, so
        /// 1h0m1s shows "1h" and 25h59m shows "25h". Only the cooldown text is written; the timer
        /// format state is not changed here.
        /// </summary>
        public void UpdateTimer(TimeSpan timeSpan)
        {
            if (timeSpan.TotalHours <= 1.0)
            {
                int minutes = (int)Math.Round(timeSpan.TotalMinutes);

                if ((int)Math.Floor(timeSpan.TotalMinutes) > 0)
                {
                    _cooldown.TextRenderer.Text = string.Format("{0}m", minutes);
                }
                else
                {
                    int seconds = timeSpan.Seconds <= 1 ? 1 : timeSpan.Seconds;
                    _cooldown.TextRenderer.Text = string.Format("{0}s", seconds);
                }
            }
            else
            {
                int hours = (int)Math.Floor(timeSpan.TotalHours);
                _cooldown.TextRenderer.Text = string.Format("{0}h", hours);
            }
        }

        public void SetLobbyCustomizationState()
        {
            LootLiftLookStates_V2();
        }

        /// <summary>
        /// True only while the look machine reports v2, which SetLobbyCustomizationState requests.
        /// HideTimer and ShowTimer check it on every call.
        /// </summary>
        private bool IsLobbyCustomizationState { get => _lootLiftLookStates.IsInState(States.V2); }

        public void LootLiftLookStates_V1()
        {
            _lootLiftLookStates.StateMachine.SendEvent(States.V1);
        }

        public void LootLiftLookStates_V2()
        {
            _lootLiftLookStates.StateMachine.SendEvent(States.V2);
        }

        public void TabButton_Pet()
        {
            _tabButton.StateMachine.SendEvent(States.Pet);
        }

        public void TabButton_Empty()
        {
            _tabButton.StateMachine.SendEvent(States.Empty);
        }

        public void TabButton_NoSoundHover()
        {
            _tabButton.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void TabButton_YesSoundHover()
        {
            _tabButton.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void TabButton_Up()
        {
            _tabButton.StateMachine.SendEvent(States.Up);
        }

        public void TabButton_DisTxt()
        {
            _tabButton.StateMachine.SendEvent(States.DisTxt);
        }

        public void TabButton_MaintenanceTxt()
        {
            _tabButton.StateMachine.SendEvent(States.MaintenanceTxt);
        }

        public void TabButton_Loading()
        {
            _tabButton.StateMachine.SendEvent(States.Loading);
        }

        public void TabButton_Unlock()
        {
            _tabButton.StateMachine.SendEvent(States.Unlock);
        }

        public void TabButton_Static()
        {
            _tabButton.StateMachine.SendEvent(States.Static);
        }

        public void TabButton_GoldenDeckunlock()
        {
            _tabButton.StateMachine.SendEvent(States.GoldenDeckunlock);
        }

        public void TabButton_GoldenDeckstatic()
        {
            _tabButton.StateMachine.SendEvent(States.GoldenDeckstatic);
        }

        public void TabButton_GoldenDeckUp()
        {
            _tabButton.StateMachine.SendEvent(States.GoldenDeckUp);
        }

        public void TabButton_GoldenDeckDown()
        {
            _tabButton.StateMachine.SendEvent(States.GoldenDeckDown);
        }

        public void TabButton_GoldenDeckHover()
        {
            _tabButton.StateMachine.SendEvent(States.GoldenDeckHover);
        }

        public void TimerStates_Hide()
        {
            _timerStates.StateMachine.SendEvent(States.Hide);
        }

        public void TimerStates_Show()
        {
            _timerStates.StateMachine.SendEvent(States.Show);
        }

        public void TimerFormatStates_Short()
        {
            _timerFormatStates.StateMachine.SendEvent(States.Short);
        }

        public void TimerFormatStates_Long()
        {
            _timerFormatStates.StateMachine.SendEvent(States.Long);
        }

        public void TextVisibilityStates_ShowText()
        {
            _textVisibilityStates.StateMachine.SendEvent(States.ShowText);
        }

        public void TextVisibilityStates_HideText()
        {
            _textVisibilityStates.StateMachine.SendEvent(States.HideText);
        }

        public void Tooltip_Default()
        {
            _tooltip.StateMachine.SendEvent(States.Default);
        }

        public void Tooltip_Show()
        {
            _tooltip.StateMachine.SendEvent(States.Show);
        }

        public void Tooltip_Hide()
        {
            _tooltip.StateMachine.SendEvent(States.Hide);
        }

        public void TooltipStates_Unlock()
        {
            _tooltipStates.StateMachine.SendEvent(States.Unlock);
        }

        public void TooltipStates_Extra()
        {
            _tooltipStates.StateMachine.SendEvent(States.Extra);
        }

        public void TooltipStates_Open()
        {
            _tooltipStates.StateMachine.SendEvent(States.Open);
        }

        /// <summary>
        /// Each lookup searches inside a node found earlier, so parents must be resolved before
        /// their children. Reordering these lines would search a null node. The base call comes
        /// after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _lootLiftLookStates = _sceneObject.FindById<ControlNode>("lootLiftLookStates");
            _tabButton = _lootLiftLookStates.FindById<ButtonNode>("tabButton");
            _timerStates = _tabButton.FindById<ControlNode>("timerStates");
            _elevator_icon = _tabButton.FindById<ContainerNode>("elevator_icon");
            _textVisibilityStates = _tabButton.FindById<ControlNode>("textVisibilityStates");
            _tooltip = _tabButton.FindById<ControlNode>("tooltip");
            _timerFormatStates = _timerStates.FindById<ControlNode>("timerFormatStates");
            _tooltipStates = _tooltip.FindById<ControlNode>("tooltipStates");
            _cooldown = _timerFormatStates.FindById<BitmapTextNode>("cooldown");
            _hours = _timerFormatStates.FindById<BitmapTextNode>("hours");
            _levelOpen = _tooltipStates.FindById<MultilineBitmapTextNode>("levelOpen");

            base.InitializeComponents();
        }

        /// <summary>
        /// Raised from the tab button's Clicked handler wired up in OnInitialize; it carries no
        /// arguments.
        /// </summary>
        public event Action Clicked;
    }
}
