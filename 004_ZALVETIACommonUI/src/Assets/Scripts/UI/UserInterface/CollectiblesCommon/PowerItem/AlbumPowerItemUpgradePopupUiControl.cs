/*
 * Drives the power item upgrade popup. It resolves the nodes, forwards the upgrade and
 * see-collection clicks as events, and turns two named animation events into
 * IntroAnimationFinished and CoinsAnimationStarted. It also sets the rarity stars, the item name
 * and the reward text. SetScratchCardPredictedReward waits briefly, counts the number up from zero
 * and then writes the final shortened string. Cancelling it leaves the counter wherever it
 * stopped.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.Utils;
using ZALVETIA.Common.UI.UserInterface.Popups;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Events;
using Monosyne.Utils;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.PowerItem
{
    /// <summary>
    /// UI of the power item upgrade popup.
    /// </summary>
    [DynamicSceneResource("{RomanRiddle}/PowerItemUpgradePopup/powerItemUpgrade.object")]
    public class AlbumPowerItemUpgradePopupUiControl : PopupV3Layout<Unit>
    {
        /// <summary>
        /// Passed to Animator.InterpolateAsync as the length of the count-up.
        /// </summary>
        private const int CoinsAnimationDuration = 800;
        /// <summary>
        /// Milliseconds, because it is passed to Task.Delay.
        /// </summary>
        private const int DelayBeforeCoinsAnimation = 150;

        protected ControlNode _powerItemUpgradePopup;
        protected ButtonNode _mainBtn;
        protected ButtonNode _upgradeBtn;
        protected RenderStatesNode _powerItem;
        protected RenderStatesNode _itemsTxt;
        protected ControlNode _stars;
        protected ColorCorrectionNode _coins;
        protected ButtonNode _closeBtn;
        protected ContainerNode _powerItemHolder;
        protected MultilineBitmapTextNode _itemsName;
        protected ContainerNode _coinsTxt;
        protected BitmapTextNode _txt;

        /// <summary>
        /// PowerItem holder
        /// </summary>
        public ContainerNode PowerItemHolder => _powerItemHolder;

        /// <summary>
        /// Called when user click Upgrade button
        /// </summary>
        public event Action UpgradeClicked;

        /// <summary>
        /// Called when user click See your collection button
        /// </summary>
        public event Action SeeYourCollectionClicked;

        /// <summary>
        /// Called when intro animation finished
        /// </summary>
        public event Action IntroAnimationFinished;

        /// <summary>
        /// Called when coins fly to panel
        /// </summary>
        public event Action CoinsAnimationStarted;

        /// <inheritdoc />
        public AlbumPowerItemUpgradePopupUiControl(ContainerNode node) : base(node)
        {
        }

        /// <inheritdoc />
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _upgradeBtn.Clicked += () => UpgradeClicked?.Invoke();
            _mainBtn.Clicked += () => SeeYourCollectionClicked?.Invoke();
            // Clearing first leaves exactly these two filters on the node, so running
            // initialization again does not stack duplicate callbacks.
            _powerItemUpgradePopup.EventFilters.Clear();
            // The animation event "startsStart" is what raises IntroAnimationFinished.
            _powerItemUpgradePopup.EventFilters.Add(new EventFilterByEventName("startsStart", () => IntroAnimationFinished?.Invoke()));
            _powerItemUpgradePopup.EventFilters.Add(new EventFilterByEventName("coinsStart", () => CoinsAnimationStarted?.Invoke()));
        }

        /// <summary>
        /// Show stars of rarity level
        /// </summary>
        public void ShowRarityLevel(int rarity)
        {
            // Builds the event name from the number, so rarity 3 sends "3_stars". Only 1 to 5 have
            // matching constants in States.
            _stars.StateMachine.SendEvent(new ParamEvent<string>($"{rarity}_stars"));
        }

        /// <summary>
        /// Show predicted reward from previous card
        /// </summary>
        public void SetPreviousScratchReward(long value)
        {
            var rewardString = value.ToShortenedString(3, 0, "#.#");
            _txt.TextRenderer.Text = rewardString;
        }

        /// <summary>
        /// Show predicted reward after upgrade
        /// </summary>
        public async Task SetScratchCardPredictedReward(long previousScratchCardBenefit, long scratchCardBenefit, CancellationToken cancellationToken)
        {
            // With a zero benefit, or no change from the previous one, the text keeps whatever
            // SetPreviousScratchReward last wrote.
            if (scratchCardBenefit == 0 || previousScratchCardBenefit == scratchCardBenefit)
            {
                return;
            }
            // If the token is cancelled during this delay, the await throws and nothing animates.
            await Task.Delay(DelayBeforeCoinsAnimation, cancellationToken);
            var rewardShortString = scratchCardBenefit.ToShortenedString(3, 0, "#.#");
            // Interpolation needs a number, so only the leading numeric part of the shortened text
            // is used as the target.
            var rewardValue = ParseLeadingNumber(rewardShortString);

            var animator = new Animator(Game.FramePulse);
            await animator.InterpolateAsync<float>(CoinsAnimationDuration, 0f, rewardValue, x =>
            {
                // The callback only skips updates after cancellation; the animation itself runs to
                // its end and is still awaited.
                if (!cancellationToken.IsCancellationRequested)
                {
                    // The cast truncates, so for a target of 12.5 the counter stops at 12 until
                    // the full string replaces it.
                    SetScratchCardReward((int)x);
                }
            }, MathHelper.LinearInterpolation);

            // Cancellation is reported here, after the animation, and the final text is not
            // written.
            cancellationToken.ThrowIfCancellationRequested();
            _txt.TextRenderer.Text = rewardShortString;
        }

        /// <summary>
        /// Strips trailing non-digit characters and parses the rest. For example, "12.5K" becomes
        /// "12.5", which gives 12.5. A string with no digits becomes empty, and when both parses
        /// fail the out value is 0.
        /// </summary>
        private static float ParseLeadingNumber(string text)
        {
            var end = text.Length;
            while (end > 0 && !char.IsDigit(text[end - 1]))
            {
                end--;
            }
            var number = text.Substring(0, end);
            // NumberStyles.Float allows no group separators, so in a culture whose decimal mark is
            // a comma, "12.5" fails here and the invariant parse reads it as 12.5.
            if (!float.TryParse(number, NumberStyles.Float, CultureInfo.CurrentCulture, out var value))
            {
                float.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            }
            return value;
        }

        /// <summary>
        /// Writes the whole-number value shown while the count-up is running.
        /// </summary>
        private void SetScratchCardReward(int rewardValue)
        {
            _txt.TextRenderer.Text = rewardValue.ToString();
        }

        /// <summary>
        /// Set name of item
        /// </summary>
        public void ShowItemName(string name)
        {
            _itemsName.TextRenderer.Text = name;
        }

        /// <inheritdoc />
        public override bool OnNavigateBack()
        {
            // Returns true in every state, without closing the popup or changing its state here.
            return true;
        }

        /// <summary>
        /// Names the state-machine event strings; the methods below pass literals, so the two are
        /// not linked.
        /// </summary>
        public static class States
        {
            public const string Init = "init";
            public const string Upgrade = "upgrade";
            public const string PowerAnim = "powerAnim";
            public const string Finish = "finish";
            public const string Up = "up";
            public const string Over = "over";
            public const string HideStar = "hideStar";
            public const string N1Stars = "1_stars";
            public const string N2Stars = "2_stars";
            public const string N3Stars = "3_stars";
            public const string N4Stars = "4_stars";
            public const string N5Stars = "5_stars";
        }

        /// <summary>
        /// Each of these methods sends one named event to one node's state machine.
        /// </summary>
        public void PowerItemUpgradePopup_Init() {
            _powerItemUpgradePopup.StateMachine.SendEvent("init");
        }

        public void PowerItemUpgradePopup_Upgrade() {
            _powerItemUpgradePopup.StateMachine.SendEvent("upgrade");
        }

        public void PowerItemUpgradePopup_PowerAnim() {
            _powerItemUpgradePopup.StateMachine.SendEvent("powerAnim");
        }

        public void PowerItemUpgradePopup_Finish() {
            _powerItemUpgradePopup.StateMachine.SendEvent("finish");
        }

        public void MainBtn_Up() {
            _mainBtn.StateMachine.SendEvent("up");
        }

        public void MainBtn_Over() {
            _mainBtn.StateMachine.SendEvent("over");
        }

        public void UpgradeBtn_Up() {
            _upgradeBtn.StateMachine.SendEvent("up");
        }

        public void UpgradeBtn_Over() {
            _upgradeBtn.StateMachine.SendEvent("over");
        }

        public void Stars_HideStar() {
            _stars.StateMachine.SendEvent("hideStar");
        }

        public void Stars_1Stars() {
            _stars.StateMachine.SendEvent("1_stars");
        }

        public void Stars_2Stars() {
            _stars.StateMachine.SendEvent("2_stars");
        }

        public void Stars_3Stars() {
            _stars.StateMachine.SendEvent("3_stars");
        }

        public void Stars_4Stars() {
            _stars.StateMachine.SendEvent("4_stars");
        }

        public void Stars_5Stars() {
            _stars.StateMachine.SendEvent("5_stars");
        }
        /// <summary>
        /// The close button has no click subscription in this class; only its up state is exposed.
        /// </summary>
        public void CloseBtn_Up() {
          _closeBtn.StateMachine.SendEvent("up");
        }
        protected override void InitializeComponents()
        {
          // Nodes are resolved parent first, because each later lookup searches inside an earlier
          // one. For example, txt is found under coinsTxt, which is under coins, which is under
          // this popup node.
          _powerItemUpgradePopup = _sceneObject.FindById<ControlNode>("powerItemUpgradePopup");
          _mainBtn = _powerItemUpgradePopup.FindById<ButtonNode>("MainBtn");
          _upgradeBtn = _powerItemUpgradePopup.FindById<ButtonNode>("UpgradeBtn");
          _powerItem = _powerItemUpgradePopup.FindById<RenderStatesNode>("powerItem");
          _itemsTxt = _powerItemUpgradePopup.FindById<RenderStatesNode>("itemsTxt");
          _stars = _powerItemUpgradePopup.FindById<ControlNode>("stars");
          _coins = _powerItemUpgradePopup.FindById<ColorCorrectionNode>("coins");
          _closeBtn = _powerItemUpgradePopup.FindById<ButtonNode>("CloseBtn");
          _powerItemHolder = _powerItem.FindById<ContainerNode>("powerItemHolder");
          _itemsName = _itemsTxt.FindById<MultilineBitmapTextNode>("itemsName");
          _coinsTxt = _coins.FindById<ContainerNode>("coinsTxt");
          _txt = _coinsTxt.FindById<BitmapTextNode>("txt");
          // Runs the base initialization only after every field is assigned.
          base.InitializeComponents();
        }
    }
}
