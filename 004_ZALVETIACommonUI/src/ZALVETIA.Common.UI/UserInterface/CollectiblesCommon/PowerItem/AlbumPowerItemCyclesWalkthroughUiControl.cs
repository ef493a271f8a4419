/*
 * Runs a five-page walkthrough that demonstrates how a power item's count, progress bar and stars
 * change. GetWalkthroughActions hands back one action per page, in order. From the second page on,
 * each action awaits a hide event for the previous step on the _powerItemWalkthrough state
 * machine, then rewrites counters, bars or colors, then awaits the next show event. SetCardInfo
 * and SetCardImage fill the main and upgraded item displays, and pages three to five later
 * overwrite those values with fixed demo numbers. InitializeComponents must resolve every node
 * before any of these methods can touch them.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.WalkthroughCommon;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.PowerItem
{
    [DynamicSceneResource("{RomanRiddle}/PowerItem/WalkthroughPowerItem.object")]
    public class AlbumPowerItemCyclesWalkthroughUiControl : AlbumPowerItemWalkthroughUiControlBase, IWalkthroughActionsProvider
    {
        #region Constants

        /// <summary>
        /// Page three fills the main item completely: count and goal are both 3, so the text reads
        /// "3/3" and the bar reaches its goal.
        /// </summary>
        private const int ThirdStepItemCount = 3;
        /// <summary>
        /// Page three shows the upgraded item half filled, "3/6", with a five-star rareness that
        /// SetUpgradedItemRareness maps to the 5_stars event.
        /// </summary>
        private const int ThirdStepUpgradedItemCount = 3;
        private const int ThirdStepUpgradedItemCountGoal = 6;
        private const int ThirdStepUpgradedItemRareness = 5;
        /// <summary>
        /// Page four shows the main item partly filled, "7/9", with the bar tinted orange.
        /// </summary>
        private const int FourthStepItemCount = 7;
        private const int FourthStepItemGoal = 9;
        /// <summary>
        /// Page five shows the main item at "1/3", keeping the orange tint set on page four.
        /// </summary>
        private const int FifthStepItemCount = 1;
        private const int FifthStepItemGoal = 3;

        #endregion

        #region Nested Types

        /// <summary>
        /// Event names sent to the state machines of the scene nodes. Some values are shared by
        /// several nodes: the star events go to both _stars and _starsUpgraded, Orange and Green go
        /// to both bar color nodes, and Up goes to every button.
        /// </summary>
        public static class States
        {

            // PowerItemWalkthrough
            public const string Empty = "empty";
            /// <summary>
            /// Each step has show, static and hide events. The page actions post only show and hide
            /// events; static events can be sent only through the public PowerItemWalkthrough_
            /// methods.
            /// </summary>
            public const string Step1show = "step1show";
            public const string Step1static = "step1static";
            public const string Step1hide = "step1hide";
            public const string Step2show = "step2show";
            public const string Step2static = "step2static";
            public const string Step2hide = "step2hide";
            public const string Step3show = "step3show";
            public const string Step3static = "step3static";
            public const string Step3hide = "step3hide";
            public const string Step4show = "step4show";
            public const string Step4static = "step4static";
            public const string Step4hide = "step4hide";
            public const string Step5show = "step5show";
            public const string Step5static = "step5static";
            public const string Step5hide = "step5hide";
            // Stars
            public const string HideStar = "hideStar";
            /// <summary>
            /// SetRareness and SetUpgradedItemRareness choose among these five events, and any
            /// rareness outside 2 to 5 falls back to 1_stars.
            /// </summary>
            public const string N1Stars = "1_stars";
            public const string N2Stars = "2_stars";
            public const string N3Stars = "3_stars";
            public const string N4Stars = "4_stars";
            public const string N5Stars = "5_stars";
            // ProgressBarColorFoProgressBar
            public const string Orange = "orange";
            public const string Green = "green";
            // ProgressBarsoundStates
            public const string SoundStop = "soundStop";
            public const string SoundPlay = "soundPlay";
            // ProgressAnim
            public const string Default = "default";
            public const string Show = "show";
            // NextBtn1
            public const string Up = "up";
        }

        #endregion

        #region Ui Nodes

        /// <summary>
        /// Walkthrough root control, found first in InitializeComponents. Every other node is
        /// searched for beneath it, directly or through one of the two progress bars.
        /// </summary>
        protected ControlNode _powerItemWalkthrough;
        protected ControlNode _stars;
        protected ProgressBarNode _progressBar;
        /// <summary>
        /// Counter text for the main item, written as "count/goal" by SetAmount.
        /// </summary>
        protected BitmapTextNode _txt;
        protected ControlNode _progressAnim;
        protected ContainerNode _itemsPlaceholder;
        protected ButtonNode _nextBtn1;
        protected ButtonNode _nextBtn2;
        protected ButtonNode _nextBtn3;
        /// <summary>
        /// The upgraded item has its own placeholder, stars, bar, text and animation, so the
        /// walkthrough can show it beside the main item.
        /// </summary>
        protected ContainerNode _itemsPlaceholderUpgraded;
        protected ControlNode _starsUpgraded;
        protected ProgressBarNode _progressBarUpgraded;
        protected BitmapTextNode _txtUpgraded;
        protected ControlNode _progressAnimUpgraded;
        protected ButtonNode _nextBtn4;
        protected ButtonNode _gotItBtn;
        protected IReadOnlyCollection<WidgetNode> _powerItemWalkthroughfakeBtn;
        /// <summary>
        /// Color-state child of _progressBar. The upgraded bar has a child with the same id, which
        /// is held separately in _progressBarUpgradedColorFoProgressBar.
        /// </summary>
        protected ControlNode _progressBarColorFoProgressBar;
        protected ControlNode _progressBarUpgradedColorFoProgressBar;
        /// <summary>
        /// Sound-state children of each bar, found under the bar they belong to because both bars
        /// use the id "soundStates".
        /// </summary>
        protected ControlNode _progressBarsoundStates;
        protected ControlNode _progressBarUpgradedsoundStates;

        #endregion

        #region Constructors

        /// <summary>
        /// The constructor only passes the root to the base class. Node fields stay unset until
        /// InitializeComponents runs.
        /// </summary>
        public AlbumPowerItemCyclesWalkthroughUiControl(AbstractNode rootNode)
            :
            base(rootNode)
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// List order is page order. From the second page on, each action starts by hiding the step
        /// before it, so running them out of order would post a hide for a step that is not
        /// showing.
        /// </summary>
        protected override List<System.Func<CancellationToken, Task>> GetWalkthroughActions()
        {
            return new List<System.Func<CancellationToken, Task>>
            {
                ShowFirstWalkthroughPage,
                ShowSecondWalkthroughPage,
                ShowThirdWalkthroughPage,
                ShowFourthWalkthroughPage,
                ShowFifthWalkthroughPage
            };
        }

        #endregion

        #region Public and Internal Methods

        /// <summary>
        /// Fills the main item display. For example, (2, 5, 3) shows "2/5", gives the bar 2 against
        /// a goal of 5, and sends 3_stars. Pages three to five later replace the text and bar with
        /// their own constants.
        /// </summary>
        public override void SetCardInfo(int count, int goal, int rareness)
        {
            // Text, bar and stars are set separately, so a count above the goal is shown as it is,
            // e.g. "7/5".
            SetAmount(count, goal);
            UpdateProgress(count, goal);
            SetRareness(rareness);
        }

        /// <summary>
        /// Places the normal image under the main placeholder and the upgraded image under the
        /// upgraded placeholder. Both images appear on the same walkthrough node.
        /// </summary>
        public override void SetCardImage(Slots.Common.Models.WebImageNode image, Slots.Common.Models.WebImageNode upgradedImage)
        {
            _itemsPlaceholder.AddChild(image);
            _itemsPlaceholderUpgraded.AddChild(upgradedImage);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The first page only posts Step1show and returns that task directly, since there is no
        /// earlier step to hide.
        /// </summary>
        private Task ShowFirstWalkthroughPage(CancellationToken token)
        {
            return _powerItemWalkthrough.PostStateMachineEventAsync(States.Step1show, token);
        }

        private async Task ShowSecondWalkthroughPage(CancellationToken token)
        {
            // Awaiting the hide before posting the show keeps the step-1 exit from overlapping the
            // step-2 entrance.
            await _powerItemWalkthrough.PostStateMachineEventAsync(States.Step1hide, token);
            await _powerItemWalkthrough.PostStateMachineEventAsync(States.Step2show, token);
        }

        /// <summary>
        /// The demo values are written after step 2 is hidden and before step 3 is shown, so the
        /// new panel appears with its numbers already in place.
        /// </summary>
        private async Task ShowThirdWalkthroughPage(CancellationToken token)
        {
            await _powerItemWalkthrough.PostStateMachineEventAsync(States.Step2hide, token);

            // The count is passed as both count and goal, making the main bar full ("3/3"), and
            // the bar color switches to green.
            SetAmount(ThirdStepItemCount,ThirdStepItemCount);
            UpdateProgress(ThirdStepItemCount, ThirdStepItemCount);
            ProgressBarColorFoProgressBar_Green();

            // Upgraded item: "3/6", bar at 3 of 6, five stars. The main item's stars are left as
            // set by SetCardInfo.
            SetUpgradedItemAmount(ThirdStepUpgradedItemCount, ThirdStepUpgradedItemCountGoal);
            UpdateUpgradedItemProgress(ThirdStepUpgradedItemCount, ThirdStepUpgradedItemCountGoal);
            SetUpgradedItemRareness(ThirdStepUpgradedItemRareness);

            await _powerItemWalkthrough.PostStateMachineEventAsync(States.Step3show, token);
        }

        /// <summary>
        /// Only the main item changes here: "7/9" with an orange bar. The upgraded display keeps
        /// page three's "3/6" and five stars.
        /// </summary>
        private async Task ShowFourthWalkthroughPage(CancellationToken token)
        {
            await _powerItemWalkthrough.PostStateMachineEventAsync(States.Step3hide, token);

            SetAmount(FourthStepItemCount, FourthStepItemGoal);
            UpdateProgress(FourthStepItemCount, FourthStepItemGoal);
            ProgressBarColorFoProgressBar_Orange();

            await _powerItemWalkthrough.PostStateMachineEventAsync(States.Step4show, token);
        }

        private async Task ShowFifthWalkthroughPage(CancellationToken token)
        {
            // The color is not set on this page, so the main bar stays orange from page four while
            // showing "1/3".
            await _powerItemWalkthrough.PostStateMachineEventAsync(States.Step4hide, token);
            SetAmount(FifthStepItemCount, FifthStepItemGoal);
            UpdateProgress(FifthStepItemCount, FifthStepItemGoal);

            await _powerItemWalkthrough.PostStateMachineEventAsync(States.Step5show, token);
        }

        /// <summary>
        /// No clamping or validation is applied: the numbers are formatted as they are, e.g. (7, 9)
        /// gives "7/9".
        /// </summary>
        private void SetAmount(int count, int goal)
        {
            _txt.TextLineRenderer.Text = $"{count}/{goal}";
        }

        private void UpdateProgress(int currentProgress, int goal)
        {
            // Zero is passed ahead of the current value and the goal on every call. In the page
            // actions the current value never exceeds the goal: 3 of 3, 7 of 9 and 1 of 3.
            _progressBar.Numeric.SetValues(0, currentProgress, goal);
        }

        /// <summary>
        /// Maps rareness to a star event: 2 to 5 pick the matching event, and every other value,
        /// including 0, 1 and negatives, shows one star.
        /// </summary>
        private void SetRareness(int value)
        {
            switch (value)
            {
                case 2:
                    Stars_2Stars();
                    break;
                case 3:
                    Stars_3Stars();
                    break;
                case 4:
                    Stars_4Stars();
                    break;
                case 5:
                    Stars_5Stars();
                    break;
                default:
                    Stars_1Stars();
                    break;
            }
        }

        /// <summary>
        /// Same format as SetAmount, but written to the upgraded item's text node. Page three
        /// writes "3/6" here.
        /// </summary>
        private void SetUpgradedItemAmount(int count, int goal)
        {
            _txtUpgraded.TextLineRenderer.Text = $"{count}/{goal}";
        }

        private void UpdateUpgradedItemProgress(int currentProgress, int goal)
        {
            // The upgraded bar gets the same zero-based call as the main bar, e.g. (0, 3, 6) on
            // page three.
            _progressBarUpgraded.Numeric.SetValues(0, currentProgress, goal);
        }

        /// <summary>
        /// Same mapping as SetRareness, applied to _starsUpgraded. Values outside 2 to 5 fall back
        /// to one star.
        /// </summary>
        private void SetUpgradedItemRareness(int value)
        {
            switch (value)
            {
                case 2:
                    StarsUpgraded_2Stars();
                    break;
                case 3:
                    StarsUpgraded_3Stars();
                    break;
                case 4:
                    StarsUpgraded_4Stars();
                    break;
                case 5:
                    StarsUpgraded_5Stars();
                    break;
                default:
                    StarsUpgraded_1Stars();
                    break;
            }
        }

        #endregion
        #region Public State Machine Methods

        // PowerItemWalkthrough
        public void PowerItemWalkthrough_Empty()
        {
            // These public methods send the event straight through the node's StateMachine and
            // return nothing to await. The page actions instead use PostStateMachineEventAsync and
            // await its task.
            _powerItemWalkthrough.StateMachine.SendEvent(States.Empty);
        }

        public void PowerItemWalkthrough_Step1show()
        {
            _powerItemWalkthrough.StateMachine.SendEvent(States.Step1show);
        }

        public void PowerItemWalkthrough_Step1static()
        {
            _powerItemWalkthrough.StateMachine.SendEvent(States.Step1static);
        }

        public void PowerItemWalkthrough_Step1hide()
        {
            _powerItemWalkthrough.StateMachine.SendEvent(States.Step1hide);
        }

        public void PowerItemWalkthrough_Step2show()
        {
            _powerItemWalkthrough.StateMachine.SendEvent(States.Step2show);
        }

        public void PowerItemWalkthrough_Step2static()
        {
            _powerItemWalkthrough.StateMachine.SendEvent(States.Step2static);
        }

        public void PowerItemWalkthrough_Step2hide()
        {
            _powerItemWalkthrough.StateMachine.SendEvent(States.Step2hide);
        }

        public void PowerItemWalkthrough_Step3show()
        {
            _powerItemWalkthrough.StateMachine.SendEvent(States.Step3show);
        }

        public void PowerItemWalkthrough_Step3static()
        {
            _powerItemWalkthrough.StateMachine.SendEvent(States.Step3static);
        }

        public void PowerItemWalkthrough_Step3hide()
        {
            _powerItemWalkthrough.StateMachine.SendEvent(States.Step3hide);
        }

        public void PowerItemWalkthrough_Step4show()
        {
            _powerItemWalkthrough.StateMachine.SendEvent(States.Step4show);
        }

        public void PowerItemWalkthrough_Step4static()
        {
            _powerItemWalkthrough.StateMachine.SendEvent(States.Step4static);
        }

        public void PowerItemWalkthrough_Step4hide()
        {
            _powerItemWalkthrough.StateMachine.SendEvent(States.Step4hide);
        }

        public void PowerItemWalkthrough_Step5show()
        {
            _powerItemWalkthrough.StateMachine.SendEvent(States.Step5show);
        }

        public void PowerItemWalkthrough_Step5static()
        {
            _powerItemWalkthrough.StateMachine.SendEvent(States.Step5static);
        }

        public void PowerItemWalkthrough_Step5hide()
        {
            _powerItemWalkthrough.StateMachine.SendEvent(States.Step5hide);
        }

        // Stars
        public void Stars_HideStar()
        {
            // HideStar is never chosen by SetRareness, so the star display can only be hidden
            // through this method.
            _stars.StateMachine.SendEvent(States.HideStar);
        }

        public void Stars_1Stars()
        {
            _stars.StateMachine.SendEvent(States.N1Stars);
        }

        public void Stars_2Stars()
        {
            _stars.StateMachine.SendEvent(States.N2Stars);
        }

        public void Stars_3Stars()
        {
            _stars.StateMachine.SendEvent(States.N3Stars);
        }

        public void Stars_4Stars()
        {
            _stars.StateMachine.SendEvent(States.N4Stars);
        }

        public void Stars_5Stars()
        {
            _stars.StateMachine.SendEvent(States.N5Stars);
        }

        // ProgressBarColorFoProgressBar
        public void ProgressBarColorFoProgressBar_Orange()
        {
            // Page four calls this to tint the main bar orange, and page five leaves it that way.
            _progressBarColorFoProgressBar.StateMachine.SendEvent(States.Orange);
        }

        public void ProgressBarColorFoProgressBar_Green()
        {
            // Page three calls this when the main bar is shown full at "3/3".
            _progressBarColorFoProgressBar.StateMachine.SendEvent(States.Green);
        }

        // ProgressBarsoundStates
        public void ProgressBarsoundStates_SoundStop()
        {
            // Sound states belong to the main bar's soundStates child. The page actions never send
            // them.
            _progressBarsoundStates.StateMachine.SendEvent(States.SoundStop);
        }

        public void ProgressBarsoundStates_SoundPlay()
        {
            _progressBarsoundStates.StateMachine.SendEvent(States.SoundPlay);
        }

        // ProgressAnim
        public void ProgressAnim_Default()
        {
            _progressAnim.StateMachine.SendEvent(States.Default);
        }

        public void ProgressAnim_Show()
        {
            _progressAnim.StateMachine.SendEvent(States.Show);
        }

        // NextBtn1
        public void NextBtn1_Up()
        {
            // The same Up event is used for all five buttons, each sent to its own node.
            _nextBtn1.StateMachine.SendEvent(States.Up);
        }

        // NextBtn2
        public void NextBtn2_Up()
        {
            _nextBtn2.StateMachine.SendEvent(States.Up);
        }

        // NextBtn3
        public void NextBtn3_Up()
        {
            _nextBtn3.StateMachine.SendEvent(States.Up);
        }

        // StarsUpgraded
        public void StarsUpgraded_HideStar()
        {
            // The same HideStar and star-count events as the main stars, sent to the upgraded star
            // node.
            _starsUpgraded.StateMachine.SendEvent(States.HideStar);
        }

        public void StarsUpgraded_1Stars()
        {
            _starsUpgraded.StateMachine.SendEvent(States.N1Stars);
        }

        public void StarsUpgraded_2Stars()
        {
            _starsUpgraded.StateMachine.SendEvent(States.N2Stars);
        }

        public void StarsUpgraded_3Stars()
        {
            _starsUpgraded.StateMachine.SendEvent(States.N3Stars);
        }

        public void StarsUpgraded_4Stars()
        {
            _starsUpgraded.StateMachine.SendEvent(States.N4Stars);
        }

        public void StarsUpgraded_5Stars()
        {
            _starsUpgraded.StateMachine.SendEvent(States.N5Stars);
        }

        // ProgressBarUpgradedColorFoProgressBar
        public void ProgressBarUpgradedColorFoProgressBar_Orange()
        {
            // Only the main bar's color is changed by the page actions. The upgraded bar's color
            // changes only through these methods.
            _progressBarUpgradedColorFoProgressBar.StateMachine.SendEvent(States.Orange);
        }

        public void ProgressBarUpgradedColorFoProgressBar_Green()
        {
            _progressBarUpgradedColorFoProgressBar.StateMachine.SendEvent(States.Green);
        }

        // ProgressBarUpgradedsoundStates
        public void ProgressBarUpgradedsoundStates_SoundStop()
        {
            _progressBarUpgradedsoundStates.StateMachine.SendEvent(States.SoundStop);
        }

        public void ProgressBarUpgradedsoundStates_SoundPlay()
        {
            _progressBarUpgradedsoundStates.StateMachine.SendEvent(States.SoundPlay);
        }

        // ProgressAnimUpgraded
        public void ProgressAnimUpgraded_Default()
        {
            _progressAnimUpgraded.StateMachine.SendEvent(States.Default);
        }

        public void ProgressAnimUpgraded_Show()
        {
            _progressAnimUpgraded.StateMachine.SendEvent(States.Show);
        }

        // NextBtn4
        public void NextBtn4_Up()
        {
            _nextBtn4.StateMachine.SendEvent(States.Up);
        }

        // GotItBtn
        public void GotItBtn_Up()
        {
            _gotItBtn.StateMachine.SendEvent(States.Up);
        }

        #endregion
        #region Override Methods

        /// <summary>
        /// Lookup order matters. The walkthrough root is found first because every later search
        /// runs beneath it, and both bars must be found before their "ColorFoProgressBar" and
        /// "soundStates" children, which share ids between the two bars. The base initialization
        /// runs last, after every field is assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            _powerItemWalkthrough = _sceneObject.FindById<ControlNode>("powerItemWalkthrough");
            _stars = _powerItemWalkthrough.FindById<ControlNode>("stars");
            _progressBar = _powerItemWalkthrough.FindById<ProgressBarNode>("progressBar");
            _txt = _powerItemWalkthrough.FindById<BitmapTextNode>("txt");
            _progressAnim = _powerItemWalkthrough.FindById<ControlNode>("progressAnim");
            _itemsPlaceholder = _powerItemWalkthrough.FindById<ContainerNode>("itemsPlaceholder");
            _nextBtn1 = _powerItemWalkthrough.FindById<ButtonNode>("nextBtn1");
            _nextBtn2 = _powerItemWalkthrough.FindById<ButtonNode>("nextBtn2");
            _nextBtn3 = _powerItemWalkthrough.FindById<ButtonNode>("nextBtn3");
            _itemsPlaceholderUpgraded = _powerItemWalkthrough.FindById<ContainerNode>("itemsPlaceholderUpgraded");
            _starsUpgraded = _powerItemWalkthrough.FindById<ControlNode>("starsUpgraded");
            _progressBarUpgraded = _powerItemWalkthrough.FindById<ProgressBarNode>("progressBarUpgraded");
            _txtUpgraded = _powerItemWalkthrough.FindById<BitmapTextNode>("txtUpgraded");
            _progressAnimUpgraded = _powerItemWalkthrough.FindById<ControlNode>("progressAnimUpgraded");
            _nextBtn4 = _powerItemWalkthrough.FindById<ButtonNode>("nextBtn4");
            _gotItBtn = _powerItemWalkthrough.FindById<ButtonNode>("gotItBtn");
            // FindAllById collects every node with the id "fakeBtn" under the root, rather than a
            // single node.
            _powerItemWalkthroughfakeBtn = _powerItemWalkthrough.FindAllById<WidgetNode>("fakeBtn");
            _progressBarColorFoProgressBar = _progressBar.FindById<ControlNode>("ColorFoProgressBar");
            _progressBarUpgradedColorFoProgressBar = _progressBarUpgraded.FindById<ControlNode>("ColorFoProgressBar");
            _progressBarsoundStates = _progressBar.FindById<ControlNode>("soundStates");
            _progressBarUpgradedsoundStates = _progressBarUpgraded.FindById<ControlNode>("soundStates");
            base.InitializeComponents();
        }

        #endregion
    }
}
