/*
 * Controls one scroll slot in the hatching gifts button, where four nested state machines set its
 * scroll animation, visibility, ray effect and countdown timer. InitializeComponents resolves the
 * nodes by id, and OnInitialize starts every slot empty. Higher-level methods combine several
 * state events into slot looks (empty, locked, unlocked). UpdateTimer writes the remaining time as
 * one short unit, such as "3d", "58h", "31m" or "4s".
 */
using System;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Renderers;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne.Ext;
using Monosyne;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.HatchingGifts
{
    [NotUniquePerMoment(6)]
    [SceneResource("UserCenterTabButtons/ScrollsButton/scroll.object")]
    public class HatchingGiftsScrollUiControl : UiControl
    {
        public static class States
        {
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string HideFX = "hideFX";
            public const string IntroFX = "introFX";
            public const string IdleFX = "idleFX";
            public const string Available = "available";
            public const string Unavailable = "unavailable";
            public const string Ready = "ready";
            public const string Hide = "hide";
            public const string ShowTimer = "showTimer";
        }

        protected ControlNode _scrollStates;
        protected ControlNode _raysFXStates;
        protected ControlNode _visibleStates;
        protected ControlNode _timerStates;
        protected ContainerNode _scrollHolder;
        protected RenderStatesNode _scrollAnimated;
        protected BitmapTextNode _timerText;

        /// <summary>
        /// These bounds are compared with strict greater-than: more than 2 days shows days, more
        /// than 1 hour shows hours, more than 1 minute shows minutes, and anything else shows
        /// seconds.
        /// </summary>
        private const int DaysThreshold = 2;
        private const int HoursThreshold = 1;
        private const int MinutesThreshold = 1;

        public ContainerNode Holder => _scrollHolder;
        public RenderStatesNode HolderAnimated => _scrollAnimated;

        public HatchingGiftsScrollUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Sets the empty look first and then the empty scroll state, so a new slot shows
            // nothing until a state is assigned.
            SetEmptySlot();
            ScrollStates_Empty();
        }

        /// <summary>
        /// Only visibility and timer change here; the ray effect keeps whatever state it was
        /// already in.
        /// </summary>
        public void SetUnlockedScroll()
        {
            VisibleStates_Ready();
            TimerStates_Hide();
        }

        /// <summary>
        /// A locked slot is shown as available, with rays hidden and the countdown timer visible.
        /// </summary>
        public void SetLockedScroll()
        {
            VisibleStates_Available();
            RaysFXStates_HideFX();
            TimerStates_ShowTimer();
        }

        public void SetEmptySlot()
        {
            VisibleStates_Unavailable();
            RaysFXStates_HideFX();
            TimerStates_Hide();
        }

        public void Intro()
        {
            ScrollStates_Intro();
        }

        public void EmptyScroll()
        {
            ScrollStates_Empty();
        }

        public void UpdateTimer(TimeSpan timeSpan)
        {
            _timerText.TextRenderer.Text = GetTimeFormat(timeSpan);
        }

        /// <summary>
        /// Sends hide only when the timer machine is not already in its hide state, so repeated
        /// calls do not send the event again; the time span is not read.
        /// </summary>
        public void HideTimer(TimeSpan timeSpan)
        {
            if (!_timerStates.IsInState(States.Hide))
                TimerStates_Hide();
        }
        
        /// <summary>
        /// Picks the largest unit whose threshold is passed. Days are rounded to the nearest whole
        /// day (2.4 days gives "2d"), while hours, minutes and seconds round up: 90 minutes is 1.5
        /// hours, giving "2h", and 30.2 minutes gives "31m".
        /// </summary>
        private static string GetTimeFormat(TimeSpan timeSpan)
        {
            var days = timeSpan.TotalDays;
            if (days > DaysThreshold)
            {
                var daysText = (int)Math.Round(days);
                return $"{daysText}d";
            }

            var hours = timeSpan.TotalHours;
            if (hours > HoursThreshold)
            {
                var hoursText = (int)Math.Ceiling(hours);
                return $"{hoursText}h";
            }

            var minutes = timeSpan.TotalMinutes;
            
            // Reached only at 1 hour or less; a value that rounds to 60 minutes, such as exactly
            // 60 or 59.6, is shown as "1h" instead of "60m".
            if((int)Math.Round(minutes) == 60)
                return "1h";
            
            if (minutes > MinutesThreshold)
            {
                var minutesText = (int)Math.Ceiling(minutes);
                return $"{minutesText}m";
            }

            var seconds = timeSpan.TotalSeconds;
            // The same rule one unit down: 59.7 seconds rounds to 60 and is shown as "1m", and
            // zero gives "0s".
            if((int)Math.Round(seconds) == 60)
                return "1m";
            
            var secondsText = (int)Math.Ceiling(seconds);
            return $"{secondsText}s";
        }

        #region States
        public void ScrollStates_Empty()
        {
            _scrollStates.StateMachine.SendEvent("empty");
        }

        public void ScrollStates_Intro()
        {
            _scrollStates.StateMachine.SendEvent("intro");
        }

        public void ScrollStates_Static()
        {
            _scrollStates.StateMachine.SendEvent("static");
        }

        public void RaysFXStates_HideFX()
        {
            _raysFXStates.StateMachine.SendEvent("hideFX");
        }

        public void RaysFXStates_IntroFX()
        {
            _raysFXStates.StateMachine.SendEvent("introFX");
        }

        public void RaysFXStates_IdleFX()
        {
            _raysFXStates.StateMachine.SendEvent("idleFX");
        }

        public void VisibleStates_Available()
        {
            _visibleStates.StateMachine.SendEvent("available");
        }

        public void VisibleStates_Unavailable()
        {
            _visibleStates.StateMachine.SendEvent("unavailable");
        }

        public void VisibleStates_Ready()
        {
            _visibleStates.StateMachine.SendEvent("ready");
        }

        public void TimerStates_Hide()
        {
            _timerStates.StateMachine.SendEvent("hide");
        }

        public void TimerStates_ShowTimer()
        {
            _timerStates.StateMachine.SendEvent("showTimer");
        }

        protected override void InitializeComponents()
        {
            // Every other node is looked up inside scrollStates, and the holder and animated node
            // inside visibleStates, so those parents must be found first.
            _scrollStates = _sceneObject.FindById<ControlNode>("scrollStates");
            _raysFXStates = ((AbstractNode)_scrollStates).FindById<ControlNode>("raysFXStates");
            _visibleStates = ((AbstractNode)_scrollStates).FindById<ControlNode>("visibleStates");
            _timerStates = ((AbstractNode)_scrollStates).FindById<ControlNode>("timerStates");
            _scrollHolder = ((AbstractNode)_visibleStates).FindById<ContainerNode>("scrollHolder");
            _scrollAnimated = ((AbstractNode)_visibleStates).FindById<RenderStatesNode>("scrollAnimated");
            _timerText = ((AbstractNode)_timerStates).FindById<BitmapTextNode>("timerText");
            base.InitializeComponents();
        }
        #endregion
    }
}
