/*
 * Binds the winner scratch-card reward popup to its scene nodes and passes them, with the event
 * names it uses, to ScratchCardRewardPopupBase through overridden properties. Every field is null
 * until InitializeComponents looks the nodes up by id, working down from popupAnim, and then runs
 * the base initializer. SetRewardData adds the summed base reward and the multiplier label to what
 * the base sets. Each public helper sends one States constant to one node's state machine.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Linq;

namespace ZALVETIA.Common.UI.UserInterface.ScratchCard
{
    [DynamicSceneResource("ScratchCard/ScratchRewardPopup/scene.object")]
    public class WinnerScratchCardRewardPopup : ScratchCardRewardPopupBase
    {
        #region Fields

        protected ControlNode _popupAnim;
        protected RenderStatesNode _results;
        protected ContainerNode _coinsFlyingHolder;
        protected ControlNode _coinsFlyingSounds;
        protected ContainerNode _resultsresults;
        protected ControlNode _jackpotAnim;
        protected ControlNode _popupBgStates;
        protected ButtonNode _collectBtn;
        protected BitmapTextNode _multiplierTxt;
        protected BitmapTextNode _baseRewardTxt;
        protected BitmapTextNode _rewardTxt;
        protected ContainerNode _placeholder;

        #endregion

        #region Properties

        /// <summary>
        /// These overrides give the base class this popup's nodes. The string overrides give it the
        /// States event names, so renaming a constant changes what both the helpers and the base
        /// send.
        /// </summary>
        protected override ButtonNode CollectBtn => _collectBtn;

        protected override ControlNode PopupAnim => _popupAnim;

        protected override ControlNode JackpotAnim => _jackpotAnim;

        protected override AbstractTextRendererNode RewardTxt => _rewardTxt;

        protected override ControlNode PopupBgStates => _popupBgStates;

        protected override ControlNode CoinsFlyingSounds => _coinsFlyingSounds;

        protected override string JackpotState => States.Jackpot;

        protected override string AmazingState => States.Amazing;

        protected override string HideState => States.Hide;

        protected override string JackpotSoundPlayState => States.JackpotSoundPlay;

        protected override string RegularSoundPlayState => States.RegularSoundPlay;

        protected override string SoundStopState => States.SoundStop;

        public override ContainerNode FlyingCoinsAnimationHolder => _coinsFlyingHolder;

        public override ContainerNode BackgroundPlaceHolder => _placeholder;

        #endregion

        #region Constructors

        public WinnerScratchCardRewardPopup(ContainerNode node) : base(node)
        {
        }

        #endregion

        #region Methods

        public override void SetRewardData(List<long> coinsReward, long multiplier, bool isJackpotAchieved)
        {
            base.SetRewardData(coinsReward, multiplier, isJackpotAchieved);
            // Sum adds every reward in the list, e.g. [100, 250] gives 350, which ToShortNotation
            // then formats with the "0.#" pattern. An empty list shows the formatted 0, and a null
            // list or a total beyond long range throws from Sum.
            _baseRewardTxt.TextRenderer.Text = coinsReward.Sum().ToShortNotation("0.#");
            // The multiplier is prefixed with X, so 5 displays as X5.
            _multiplierTxt.TextRenderer.Text = $"X{multiplier}";
        }

        public void SetDynamicBackgroundState()
        {
            PopupBgStates_Dynamic();
        }

        /// <summary>
        /// Each helper reads its field directly and throws NullReferenceException if called before
        /// InitializeComponents.
        /// </summary>
        public void PopupAnim_Show() { _popupAnim.StateMachine.SendEvent(States.Show); }
        public void PopupAnim_Hide() { _popupAnim.StateMachine.SendEvent(States.Hide); }
        public void PopupAnim_Empty() { _popupAnim.StateMachine.SendEvent(States.Empty); }
        public void PopupBgStates_Default() { _popupBgStates.StateMachine.SendEvent(States.Default); }
        public void PopupBgStates_Dynamic() { _popupBgStates.StateMachine.SendEvent(States.Dynamic); }
        public void CollectBtn_Up() { _collectBtn.StateMachine.SendEvent(States.Up); }
        public void CollectBtn_Disabled() { _collectBtn.StateMachine.SendEvent(States.Disabled); }
        public void JackpotAnim_Default() { _jackpotAnim.StateMachine.SendEvent(States.Default); }
        public void JackpotAnim_Amazing() { _jackpotAnim.StateMachine.SendEvent(States.Amazing); }
        public void JackpotAnim_Jackpot() { _jackpotAnim.StateMachine.SendEvent(States.Jackpot); }
        public void CoinsFlyingSounds_SoundStop() { _coinsFlyingSounds.StateMachine.SendEvent(States.SoundStop); }
        public void CoinsFlyingSounds_RegularSoundPlay() { _coinsFlyingSounds.StateMachine.SendEvent(States.RegularSoundPlay); }
        public void CoinsFlyingSounds_JackpotSoundPlay() { _coinsFlyingSounds.StateMachine.SendEvent(States.JackpotSoundPlay); }

        #endregion

        #region Nested types

        /// <summary>
        /// Event names sent as-is. Hide, Jackpot, Amazing and the three sound names are also
        /// returned by the state-name overrides above.
        /// </summary>
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Empty = "empty";
            public const string Default = "default";
            public const string Dynamic = "dynamic";
            public const string Up = "up";
            public const string Disabled = "disabled";
            public const string Amazing = "amazing";
            public const string Jackpot = "jackpot";
            public const string SoundStop = "soundStop";
            public const string RegularSoundPlay = "regularSoundPlay";
            public const string JackpotSoundPlay = "jackpotSoundPlay";
        }

        #endregion
        /// <summary>
        /// Order matters because each lookup searches under a node found by an earlier line, e.g.
        /// popupBgStates under the inner results container, which itself sits under the results
        /// render-states node.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popupAnim = _sceneObject.FindById<ControlNode>("popupAnim");
            _results = _popupAnim.FindById<RenderStatesNode>("results");
            _coinsFlyingHolder = _popupAnim.FindById<ContainerNode>("coinsFlyingHolder");
            _coinsFlyingSounds = _popupAnim.FindById<ControlNode>("coinsFlyingSounds");
            // This inner container has the same id, results, as its parent render-states node, and
            // the lookup is scoped to _results, not to the scene root.
            _resultsresults = _results.FindById<ContainerNode>("results");
            _jackpotAnim = _results.FindById<ControlNode>("jackpotAnim");
            _popupBgStates = _resultsresults.FindById<ControlNode>("popupBgStates");
            _collectBtn = _resultsresults.FindById<ButtonNode>("collectBtn");
            _multiplierTxt = _resultsresults.FindById<BitmapTextNode>("multiplierTxt");
            _baseRewardTxt = _resultsresults.FindById<BitmapTextNode>("baseRewardTxt");
            _rewardTxt = _resultsresults.FindById<BitmapTextNode>("rewardTxt");
            _placeholder = _popupBgStates.FindById<ContainerNode>("placeholder");
            // The base initializer runs only after every field is assigned, so the overridden
            // properties already return the found nodes if it reads them.
            base.InitializeComponents();
        }
    }
}
