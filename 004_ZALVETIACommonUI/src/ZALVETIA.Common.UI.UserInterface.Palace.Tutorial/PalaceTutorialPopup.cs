/*
 * Paged tutorial popup for the palace feature, built on TutorialPopupBase with pages produced by
 * PalaceTutorialPageFactory. Initialize stores the page count and the optional page indicator,
 * tells the factory whether the rooftop is available, and fills the chapter count, end month and
 * end day texts. GetScrollBehaviorControls reads those stored values, wires the indicator's
 * buttons to navigation and returns the scroll behaviors. SetRemainingTime keeps one countdown
 * that redraws the duration text, and disposal releases it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Timer;
using ZALVETIA.Common.UserInterface.Widgets.SwipeTable;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.Palace.Tutorial
{
    [SceneResource("Palace/Tutorial/scene.object")]
    public class PalaceTutorialPopup : TutorialPopupBase<PalaceTutorialPage, PalaceTutorialPageFactory, Monosyne.Unit>
    {
        /// <summary>
        /// Set only inside GetScrollBehaviorControls, copied from _pagesIndicator. It stays null
        /// when no indicator was passed, and the null-conditional calls below allow for that.
        /// </summary>
        private PalaceTutorialPagesIndicatorUiControl _pagesIndicatorUiControl;
        private int _pagesCount;
        private PalaceTutorialPagesIndicatorUiControl _pagesIndicator;
        /// <summary>
        /// Holds the live countdown. SetRemainingTime replaces or disposes it, and Dispose releases
        /// it.
        /// </summary>
        private CountdownWrapper _countDownWrapper;
        private bool _isRooftopAvailable;

        public PalaceTutorialPopup(ContainerNode node, Monosyne.Game game, PalaceTutorialPageFactory pageFactory) : base(game, node, pageFactory)
        {
        }

        public void Initialize(PalaceTutorialPagesIndicatorUiControl pagesIndicator, int regularChaptersCount, int endMonth, int endDay, int pageCount, bool isRooftopAvailable)
        {
            _pagesCount = pageCount;
            _pagesIndicator = pagesIndicator;
            PageFactory.InitializeRooftop(pageCount, isRooftopAvailable);
            _isRooftopAvailable = isRooftopAvailable;

            if (isRooftopAvailable)
            {
                Indication_Rooftop();
            }
            else
            {
                Indication_Palace();
            }

            // A count of 1 gives "1 CHAPTER". Any other value, including 0, gives the plural, e.g.
            // "0 CHAPTERS".
            _chaptersTxt.TextLineRenderer.Text = regularChaptersCount + (regularChaptersCount == 1 ? " CHAPTER" : " CHAPTERS");
            // Invariant culture makes the month name English whatever the device locale. For
            // example, 3 gives "March", and a value outside 1 to 13 throws.
            _monthTxt.TextLineRenderer.Text = CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(endMonth);
            _daysTxt.TextLineRenderer.Text = endDay.ToOrdinal();
        }

        protected override int PagesCount => _pagesCount;

        protected override ContainerNode PagesHolder => _pagesPlaceholder;

        /// <summary>
        /// Dereferences _pagesIndicatorUiControl, so reading it throws before
        /// GetScrollBehaviorControls has assigned that field or when no indicator was given. The
        /// no-indicator branch never reads it.
        /// </summary>
        protected override Monosyne.Fsm.BaseState PagesStateMachine => _pagesIndicatorUiControl.Pages.StateMachine;

        protected override string PagesStateNamePattern => "page{0}";

        protected override List<IScrollControlsBehavior> GetScrollBehaviorControls()
        {
            List<IScrollControlsBehavior> scrollControlsBehaviors = new List<IScrollControlsBehavior>();

            // With an indicator, its Prev and Next buttons are hooked to the rooftop-aware click
            // handlers, page-state navigation is added ahead of the rewind behavior, and the
            // indicator is attached under pagingHolder. Without one, only the rewind behavior is
            // returned.
            if (_pagesIndicator != null)
            {
                _pagesIndicatorUiControl = _pagesIndicator;
                _pagesIndicatorUiControl.PrevBtn.Clicked += ClickPreviousButtonRooftop;
                _pagesIndicatorUiControl.NextBtn.Clicked += ClickNextButtonRooftop;
                scrollControlsBehaviors.Add(new PageNavigationBehavior(PagesStateMachine, PagesStateNamePattern));
                // PagesCount is the value stored by Initialize, and it is still 0 if Initialize
                // has not run yet.
                scrollControlsBehaviors.Add(new RewindOneNavigationBehavior(this, PagesCount));

                _pagingHolder.AddChild(_pagesIndicatorUiControl);
            }
            else
            {
                RewindOneNavigationBehavior rewindOneNavigationBehavior = new RewindOneNavigationBehavior(this, PagesCount);
                scrollControlsBehaviors.Add(rewindOneNavigationBehavior);
            }

            return scrollControlsBehaviors;
        }

        /// <summary>
        /// This and the next three overrides do nothing when there is no indicator, because of the
        /// null-conditional calls.
        /// </summary>
        protected override void EnableNextButton()
        {
            _pagesIndicatorUiControl?.NextBtn_Up();
        }

        protected override void DisableNextButton()
        {
            _pagesIndicatorUiControl?.NextBtn_Dis();
        }

        protected override void EnablePreviousButton()
        {
            _pagesIndicatorUiControl?.PrevBtn_Up();
        }

        protected override void DisablePreviousButton()
        {
            _pagesIndicatorUiControl?.PrevBtn_Dis();
        }

        protected void ClickNextButtonRooftop()
        {
            // Sends the palace or rooftop indication event that matches the flag stored by
            // Initialize, then lets the base move the page.
            SetRooftopIndication();
            ClickNextButton();
        }

        protected void ClickPreviousButtonRooftop()
        {
            SetRooftopIndication();
            ClickPreviousButton();
        }

        private void SetRooftopIndication()
        {
            if (_isRooftopAvailable)
            {
                Indication_Rooftop();
            }
            else
            {
                Indication_Palace();
            }
        }

        public void SetRemainingTime(DateTime time)
        {
            // DateTime comparison ignores Kind, so time is expected in UTC to match
            // DateTime.UtcNow. A time already reached disposes any running countdown and renders
            // zero, shown as "0 h : 0 m".
            if (time <= DateTime.UtcNow)
            {
                _countDownWrapper?.Dispose();
                _countDownWrapper = null;
                RenderTime(TimeSpan.Zero);
                return;
            }

            // Any earlier countdown is disposed before a new one is created on the game's frame
            // pulse with RenderTime as its callback, so only one stays active.
            _countDownWrapper?.Dispose();
            _countDownWrapper = new CountdownWrapper(Game.FramePulse);
            _countDownWrapper.Initialize(RenderTime, time, null);
        }

        private void RenderTime(TimeSpan time)
        {
            _durationTxt.TextRenderer.Text = FormatTime(time);
        }

        private string FormatTime(TimeSpan span)
        {
            // A span of a day or more shows days and hours, so 2 days 5 hours 30 minutes becomes
            // "2 d : 5 h". Shorter spans show hours and minutes, so 5 hours 30 minutes becomes "5
            // h : 30 m". Seconds are never shown, and numbers are not zero-padded.
            if (span.Days >= 1)
            {
                return $"{span.Days} d : {span.Hours} h";
            }

            return $"{span.Hours} h : {span.Minutes} m";
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes a countdown that is still running when the popup itself is disposed, before
            // the base disposal runs.
            _countDownWrapper?.Dispose();
            base.Dispose(disposing);
        }

        public void Indication_Palace()
        {
            _indication.StateMachine.SendEvent(States.Palace);
        }

        public void Indication_Rooftop()
        {
            _indication.StateMachine.SendEvent(States.Rooftop);
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            // The indication group holds the chapter, month, day and duration texts, so it is
            // looked up before them.
            _touchPage = _sceneObject.FindById<WidgetNode>("touchPage");
            _pagesPlaceholder = _sceneObject.FindById<ControlNode>("pagesPlaceholder");
            _indication = _sceneObject.FindById<ControlNode>("indication");
            _pagingHolder = _sceneObject.FindById<ControlNode>("pagingHolder");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _chaptersTxt = _indication.FindById<BitmapTextNode>("chaptersTxt");
            _monthTxt = _indication.FindById<BitmapTextNode>("monthTxt");
            _daysTxt = _indication.FindById<BitmapTextNode>("daysTxt");
            _durationTxt = _indication.FindById<BitmapTextNode>("durationTxt");
            base.InitializeComponents();
        }

        protected WidgetNode _touchPage;
        protected ControlNode _pagesPlaceholder;
        protected ControlNode _indication;
        protected ControlNode _pagingHolder;
        protected ButtonNode _closeBtn;
        protected BitmapTextNode _chaptersTxt;
        protected BitmapTextNode _monthTxt;
        protected BitmapTextNode _daysTxt;
        protected BitmapTextNode _durationTxt;
        public static class States
        {
            public const string Palace = "palace";
            public const string Rooftop = "rooftop";
            public const string Up = "up";
        }
    }
}
