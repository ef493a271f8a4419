/*
 * Drives a prize popup built from a scene object by sending named events to the state machines of
 * its child nodes. InitializeComponents looks up every node under the "prizePopupStates" control,
 * so the other members depend on it having run first. Callers pick a result with SetVictorious or
 * SetCompensation, each of which switches the header, sound and bottom-text machines together, and
 * pick the displayed place with SetLegionRank. Intro starts the popup, OutroAsync posts its
 * closing event and returns a task, and ClaimBtnClicked passes handlers straight to the claim
 * button.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Legions2
{
    [SceneResource("Legions2/FinalPopup/prizePopup.object")]
    public class Legions2RaceRewardsUiControl : UiControl
    {
        /// <summary>
        /// Indexed by zero-based rank, so the order gold, silver, bronze decides which medal state
        /// each of places 1 to 3 gets.
        /// </summary>
        private readonly Action[] _legionRankStates;

        public Legions2RaceRewardsUiControl(AbstractNode rootNode) : base(rootNode)
        {
            _legionRankStates = new Action[]
            {
                RankStates_GoldRank,
                RankStates_SilverRank,
                RankStates_BronzeRank
            };
        }

        public LinearLayoutGroupNode PrizeLine
        {
            get { return _prizeLine; }
        }

        /// <summary>
        /// Handlers are added to and removed from the button itself, so _claimBtn must already be
        /// set by InitializeComponents; the control keeps no handler list of its own.
        /// </summary>
        public event Action ClaimBtnClicked
        {
            add { _claimBtn.Clicked += value; }
            remove { _claimBtn.Clicked -= value; }
        }

        public void Intro()
        {
            PrizePopupStates_IntroPopup();
        }

        /// <summary>
        /// Uses the literal "outroPopup", the same value as States.OutroPopup, and returns the task
        /// from PostStateMachineEventAsync so callers can await the outro, while Intro sends its
        /// event through SendEvent and returns nothing.
        /// </summary>
        public Task OutroAsync(CancellationToken token)
        {
            return _prizePopupStates.PostStateMachineEventAsync("outroPopup", token);
        }

        /// <summary>
        /// Takes a one-based place. For example, 1 becomes index 0 and sends goldRank, 3 becomes
        /// index 2 and sends bronzeRank, and 7 becomes 6, falls outside the table and switches to
        /// the text state showing "7". A place of 0 or below gives a negative index and matches
        /// neither branch, so nothing changes.
        /// </summary>
        public void SetLegionRank(Int32 rank)
        {
            rank--;
            if (rank >= 0 && rank < _legionRankStates.Length)
            {
                _legionRankStates[rank]();
            }
            else if (rank > 0)
            {
                RankStates_Text();
                // Adds the one back so the shown number is the original place, not the index.
                _rankText.TextRenderer.Text = (rank + 1).ToString();
            }
        }

        /// <summary>
        /// The three calls target three different state machines, so the header, sound and bottom
        /// text stay in step only when all three are sent together.
        /// </summary>
        public void SetVictorious()
        {
            HeaderStates_Victorious();
            SoundStates_Places13();
            BottomTextStates_P13();
        }

        public void SetCompensation()
        {
            HeaderStates_Compensation();
            SoundStates_Places45();
            BottomTextStates_P45();
        }

        #region FSM

        /// <summary>
        /// Event names that the methods below send to the child state machines.
        /// </summary>
        public static class States
        {
            #region States

            public const String EmptyPopup     = "emptyPopup";
            public const String IntroPopup     = "introPopup";
            public const String StaticPopup    = "staticPopup";
            public const String OutroPopup     = "outroPopup";

            public const String P13            = "p13";
            public const String P45            = "p45";

            public const String Up             = "up";     // Button ClaimBtn

            public const String GoldRank       = "goldRank";
            public const String SilverRank     = "silverRank";
            public const String BronzeRank     = "bronzeRank";
            public const String Text           = "text";

            public const String Victorious     = "victorious";
            public const String Compensation   = "compensation";

            public const String Places13       = "places13";
            public const String Places45       = "places45";

            #endregion
        }

        public void PrizePopupStates_EmptyPopup()
        {
            _prizePopupStates.StateMachine.SendEvent(States.EmptyPopup);
        }

        public void PrizePopupStates_IntroPopup()
        {
            _prizePopupStates.StateMachine.SendEvent(States.IntroPopup);
        }

        public void PrizePopupStates_StaticPopup()
        {
            _prizePopupStates.StateMachine.SendEvent(States.StaticPopup);
        }

        public void PrizePopupStates_OutroPopup()
        {
            _prizePopupStates.StateMachine.SendEvent(States.OutroPopup);
        }

        public void BottomTextStates_P13()
        {
            _bottomTextStates.StateMachine.SendEvent(States.P13);
        }

        public void BottomTextStates_P45()
        {
            _bottomTextStates.StateMachine.SendEvent(States.P45);
        }

        public void ClaimBtn_Up()
        {
            _claimBtn.StateMachine.SendEvent(States.Up);
        }

        public void RankStates_GoldRank()
        {
            _rankStates.StateMachine.SendEvent(States.GoldRank);
        }

        public void RankStates_SilverRank()
        {
            _rankStates.StateMachine.SendEvent(States.SilverRank);
        }

        public void RankStates_BronzeRank()
        {
            _rankStates.StateMachine.SendEvent(States.BronzeRank);
        }

        public void RankStates_Text()
        {
            _rankStates.StateMachine.SendEvent(States.Text);
        }

        public void HeaderStates_Victorious()
        {
            _headerStates.StateMachine.SendEvent(States.Victorious);
        }

        public void HeaderStates_Compensation()
        {
            _headerStates.StateMachine.SendEvent(States.Compensation);
        }

        public void SoundStates_Places13()
        {
            _soundStates.StateMachine.SendEvent(States.Places13);
        }

        public void SoundStates_Places45()
        {
            _soundStates.StateMachine.SendEvent(States.Places45);
        }

        #endregion

        #region Fields

        protected ControlNode               _prizePopupStates;
        protected LinearLayoutGroupNode     _prizeLine;

        protected ControlNode               _bottomTextStates;

        protected ButtonNode                _claimBtn;

        protected ControlNode               _rankStates;
        protected ControlNode               _headerStates;
        protected ControlNode               _soundStates;
        protected BitmapTextNode            _rankText;

        #endregion

        #region Initialization

        /// <summary>
        /// Each lookup searches under a node found earlier: most children come from
        /// _prizePopupStates and _rankText comes from _rankStates, so a child lookup must stay
        /// below its parent's. All fields are set before base.InitializeComponents is called.
        /// </summary>
        protected override void InitializeComponents()
        {
            _prizePopupStates = _sceneObject.FindById<ControlNode>("prizePopupStates");
            _prizeLine = _prizePopupStates.FindById<LinearLayoutGroupNode>("prizeLine");

            _bottomTextStates = _prizePopupStates.FindById<ControlNode>("bottomTextStates");

            _claimBtn = _prizePopupStates.FindById<ButtonNode>("claimBtn");

            _rankStates = _prizePopupStates.FindById<ControlNode>("rankStates");
            _headerStates = _prizePopupStates.FindById<ControlNode>("headerStates");
            _soundStates = _prizePopupStates.FindById<ControlNode>("soundStates");
            _rankText = _rankStates.FindById<BitmapTextNode>("rankText");

            base.InitializeComponents();
        }

        #endregion
    }
}
