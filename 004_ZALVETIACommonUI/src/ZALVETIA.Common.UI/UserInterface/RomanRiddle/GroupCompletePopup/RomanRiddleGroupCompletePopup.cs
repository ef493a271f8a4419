/*
 * Popup for a completed group. Callers fill in the reward, the two name texts and the progress
 * text, and the player then presses the collect button. The click handler detaches itself and
 * awaits a coin blast animation and then the content hide. It then raises OnClaimButtonClicked and
 * closes the popup. InitializeComponents finds every node under the content node.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.RomanRiddle.GroupCompletePopup
{
    /// <summary>
    ///     Group Complete -- Popup Ui control
    /// </summary>
    [DynamicSceneResource("{RomanRiddle}/CompletedGroupPopup/scene.object", AsyncStates.Finished)]
    public class RomanRiddleGroupCompletePopup : PopupV3Layout<Unit>
    {
        protected ControlNode _content;
        protected ButtonNode _collectPrizeBtn;
        protected BitmapTextNode _prize;
        protected RenderStatesNode _nameOfGodContainer;
        protected ColorCorrectionNode _setImageHolder;
        protected MultilineBitmapTextNode _setNameTxt;
        protected BitmapTextNode _setQuantityTxt;
        protected MultilineBitmapTextNode _setProgressTxt;
        protected ControlNode _coinBlast;
        protected BitmapTextNode _setName;

        public ContainerNode SetImageHolder => _setImageHolder;

        public override OrientationInPortrait OrientationInPortrait => OrientationInPortrait.ByWidth;

        /// <summary>
        /// Raised after both animations have finished and before Close, so subscribers run while
        /// the popup is still open.
        /// </summary>
        public event Action OnClaimButtonClicked;

        public RomanRiddleGroupCompletePopup(ContainerNode node)
            : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The button field must already be set by the time this line runs, or the subscription
            // throws.
            _collectPrizeBtn.Clicked += CollectPrizeBtnOnClicked;
        }

        /// <summary>
        /// The handler is async void, so exceptions from the awaited animations cannot reach any
        /// caller.
        /// </summary>
        private async void CollectPrizeBtnOnClicked()
        {
            // Unsubscribing first means extra clicks during the animations cannot start a second
            // claim sequence. Nothing here subscribes it again, so each popup instance handles a
            // single claim.
            _collectPrizeBtn.Clicked -= CollectPrizeBtnOnClicked;

            // The two animations run one after the other: the content starts hiding only after the
            // coin blast event's task completes.
            await _coinBlast.PostStateMachineEventAsync("anim");

            await _content.PostStateMachineEventAsync("hide");

            // With no subscribers the null-conditional skips the call, and the popup still closes.
            OnClaimButtonClicked?.Invoke();

            Close();
        }

        /// <summary>
        ///     Set prize received after COMPLETING THE SET
        /// </summary>
        /// <param name="reward">the prize amount.</param>
        public void SetGroupReward(double reward)
        {
            // The reward is formatted with the ToCommaSeparatedString extension rather than the
            // default double ToString.
            _prize.TextRenderer.Text = reward.ToCommaSeparatedString();
        }

        /// <summary>
        ///     Sets the group name.
        /// </summary>
        /// <param name="groupName">the group name.</param>
        public void SetGroupName(string groupName)
        {
            // Writes to setName inside nameOfGodContainer, a different node from the one
            // SetGroupNameUnderImage writes to, so callers set the two separately.
            _setName.TextRenderer.Text = groupName;
        }

        /// <summary>
        ///     Sets the set name under the image.
        /// </summary>
        /// <param name="groupName">the group name.</param>
        public void SetGroupNameUnderImage(string groupName)
        {
            _setNameTxt.TextRenderer.Text = groupName;
        }

        /// <summary>
        ///     Set the text for the collected items. Eg 3/3
        /// </summary>
        /// <param name="collectedItemsText">collected items text.</param>
        public void SetGroupCollectedItems(string collectedItemsText)
        {
            // Shown exactly as given, so the caller builds the progress string, for example "3/3".
            _setProgressTxt.TextRenderer.Text = collectedItemsText;
        }

        /// <summary>
        /// Returns true without closing the popup or raising the claim event.
        /// </summary>
        public override bool OnNavigateBack() => true;

        #region GENERATED CODE: DO NOT MODIFY

        /// <summary>
        /// The click handler posts the literal strings "anim" and "hide", which match Anim and Hide
        /// here.
        /// </summary>
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up = "up";
            public const string Default = "default";
            public const string Anim = "anim";
        }

        /// <summary>
        /// These helpers use SendEvent and do not return a task, unlike the
        /// PostStateMachineEventAsync calls the click handler awaits.
        /// </summary>
        public void Content_Show()
        {
            _content.StateMachine.SendEvent(States.Show);
        }

        public void Content_Hide()
        {
            _content.StateMachine.SendEvent(States.Hide);
        }

        public void CollectPrizeBtn_NoSoundHover()
        {
            _collectPrizeBtn.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void CollectPrizeBtn_YesSoundHover()
        {
            _collectPrizeBtn.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void CollectPrizeBtn_Up()
        {
            _collectPrizeBtn.StateMachine.SendEvent(States.Up);
        }

        public void CoinBlast_Default()
        {
            _coinBlast.StateMachine.SendEvent(States.Default);
        }

        public void CoinBlast_Anim()
        {
            _coinBlast.StateMachine.SendEvent(States.Anim);
        }

        /// <summary>
        /// Every node is found under content, except setName, which is searched under
        /// nameOfGodContainer and so must come after it. The base call follows the assignments.
        /// </summary>
        protected override void InitializeComponents()
        {
            _content = _sceneObject.FindById<ControlNode>("content");
            _collectPrizeBtn = _content.FindById<ButtonNode>("collectPrizeBtn");
            _prize = _content.FindById<BitmapTextNode>("prize");
            _nameOfGodContainer = _content.FindById<RenderStatesNode>("nameOfGodContainer");
            _setImageHolder = _content.FindById<ColorCorrectionNode>("setImageHolder");
            _setNameTxt = _content.FindById<MultilineBitmapTextNode>("setNameTxt");
            _setQuantityTxt = _content.FindById<BitmapTextNode>("setQuantityTxt");
            _setProgressTxt = _content.FindById<MultilineBitmapTextNode>("setProgressTxt");
            _coinBlast = _content.FindById<ControlNode>("coinBlast");
            _setName = _nameOfGodContainer.FindById<BitmapTextNode>("setName");
            
            base.InitializeComponents();
        }

        #endregion
    }
}
