/*
 * Drives the walkthrough pet character scene by sending named events to the state machines of its
 * nodes. InitializeComponents finds each node by id, top-level nodes in the whole scene and the
 * rest inside the parent found before them. OnInitialize then builds the accessory collection from
 * the spine root. Mood and feed requests become state names through GetCharacterState and are
 * posted to the spine root as awaitable tasks. The many one-line methods send a fixed event to one
 * node and return at once, with nothing to await.
 */
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.PetCommon;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.Pet;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Walkthrough
{
    /// <summary>
    /// The attribute ties this control to the scene object at this resource path, whose nodes
    /// InitializeComponents looks up by id.
    /// </summary>
    [DynamicSceneResource("{Anim_Pet/WalkthroughCharacter}/pet.object")]
    public class PetArtifactoryWalkthroughCharacterUiControl : UiControl, IPetWalkthroughCharacterUiControl
    {
        #region Variables

        /// <summary>
        /// Null until OnInitialize runs, so ShowAccessory and IsAccessoryVisible throw a
        /// NullReferenceException if called before then.
        /// </summary>
        private PetAccessoriesCollection _accessories;

        /// <summary>
        /// Node fields are filled only by InitializeComponents; the event methods below read them,
        /// so calling any of them earlier dereferences null.
        /// </summary>
        protected ControlNode _petSpineRoot;
        protected ButtonNode _petButton;
        protected ControlNode _levelUpAnimStates;
        protected ControlNode _anim_cont;
        protected ControlNode _coinsAnimationStates;
        protected ControlNode _soundStates;
        protected ControlNode _walkthroughIntro;
        protected ContainerNode _levelUpAnimation;
        protected ContainerNode _anim_btn;
        protected BitmapTextNode _coinsAmountText;
        protected ControlNode _characterNameTextContainer;
        protected ControlNode _textEditBtnContainer;
        protected ControlNode _petButtons;
        protected ControlNode _notification;
        protected SpriteNode _candy;
        protected TextLineEditorNode _characterNameText;
        protected ButtonNode _textEditBtn;
        protected ButtonNode _feedBtn;
        protected ButtonNode _buyBtn;
        protected BitmapTextNode _treatsAmountText;
        protected BitmapTextNode _petNameTextField;
        protected ControlNode _feedBtnAnimation;

        #endregion

        #region Constructors

        /// <summary>
        /// These constants match the event strings used below, but the methods use their own
        /// literals, so renaming a state means changing both the constant and the literal.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Feed = "feed";
            public const string Happy = "happy";
            public const string Idle = "idle";
            public const string Sad = "sad";
            public const string Sleep2Feed = "sleep_2_feed";
            public const string SleepIdle = "sleep_idle";
            public const string FeedRepeat = "feed_repeat";
            public const string HappyRepeat = "happy_repeat";
            public const string IdleRepeat = "idle_repeat";
            public const string SadRepeat = "sad_repeat";
            public const string Sleep2FeedRepeat = "sleep_2_feed_repeat";
            public const string SleepIdleRepeat = "sleep_idle_repeat";
            public const string Up = "up";
            public const string Dis = "dis";
            public const string Off = "off";
            public const string On = "on";
            public const string Show = "show";
            public const string ShowIdle = "showIdle";
            public const string Long = "long";
            public const string Short = "short";
            public const string Buy = "buy";
            public const string FeedGreyed = "feed_greyed";
            public const string FeedDis = "feed_dis";
            public const string Hide = "hide";
            public const string Regular = "regular";
            public const string Sleep = "sleep";
            public const string SleepToFeed = "sleepToFeed";
            public const string Intro = "intro";
            public const string Outro = "outro";
            public const string IntroRepeat = "intro_repeat";
            public const string OutroRepeat = "outro_repeat";
        }

        public PetArtifactoryWalkthroughCharacterUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        #endregion

        #region Properties

        public UiControl UiControl => this;

        /// <summary>
        /// GetCharacterState reads this at call time to choose between sleep_2_feed and feed for
        /// the Normal mood.
        /// </summary>
        public bool IsSleeping => _petSpineRoot.IsInState("sleep");

        /// <summary>
        /// Looks up the feed state and reads its enter action duration in milliseconds; the
        /// null-conditional covers only a missing state, which yields 0.
        /// </summary>
        public float FeedStateDuration => _petSpineRoot.StateMachine.FindStateById("feed")
            ?.EnterAction.DurationInMilliseconds ?? 0f;

        /// <summary>
        /// Same lookup as FeedStateDuration, for the happy state; a missing state gives 0.
        /// </summary>
        public float HappyStateDuration => _petSpineRoot.StateMachine.FindStateById("happy")
            ?.EnterAction.DurationInMilliseconds ?? 0f;

        #endregion

        #region Methods

        /// <summary>
        /// Base initialization runs first, then accessories are built from the spine root, so
        /// _petSpineRoot must already be set by InitializeComponents at this point.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _accessories = PetAccessoryFactory.Create(_petSpineRoot);
        }

        public void ShowWalkthroughIntro()
        {
            _walkthroughIntro.Visible = true;
        }

        public void HideWalkthroughIntro()
        {
            _walkthroughIntro.Visible = false;
        }

        /// <summary>
        /// Sends the intro event to the walkthrough intro node and returns at once;
        /// PetSpineRoot_BornAsync posts the same event but returns a task to await.
        /// </summary>
        public void PetSpineRoot_Born()
        {
            WalkthroughIntro_Intro();
        }

        public Task PetSpineRoot_BornAsync()
        {
            // Targets the walkthrough intro node rather than the spine root, despite the method
            // name.
            return _walkthroughIntro.PostStateMachineEventAsync("intro");
        }

        /// <summary>
        /// Moves the walkthrough intro node to idle_repeat, for example after the intro has played.
        /// </summary>
        public void Pet0_BornState()
        {
            WalkthroughIntro_IdleRepeat();
        }

        /// <summary>
        /// Posts outro to the walkthrough intro node and hands back the task, so callers can await
        /// it before continuing.
        /// </summary>
        public Task CrackEggAsync()
        {
            return _walkthroughIntro.PostStateMachineEventAsync("outro");
        }

        public void CrackEgg()
        {
        }

        public void OutOfEgg()
        {
        }

        /// <summary>
        /// The mood becomes a state name through GetCharacterState, and the token is passed on to
        /// the post.
        /// </summary>
        public Task SetMoodStateAsync(PetMood mood, CancellationToken token)
        {
            return _petSpineRoot.PostStateMachineEventAsync(GetCharacterState(mood), token);
        }

        /// <summary>
        /// The sound node switches to feed synchronously before the post starts, so the sound event
        /// is sent even when the token is already cancelled.
        /// </summary>
        public Task FeedPetAsync(PetMood mood, CancellationToken cancellationToken)
        {
            SoundStates_Feed();
            return _petSpineRoot.PostStateMachineEventAsync(GetCharacterState(mood), cancellationToken);
        }

        /// <summary>
        /// Maps a mood to a spine state event: Happy gives happy, Starving gives idle_repeat,
        /// Sleeping gives sleep_idle_repeat, and Normal gives sleep_2_feed while IsSleeping is
        /// true, otherwise feed.
        /// </summary>
        private string GetCharacterState(PetMood mood)
        {
            // Any mood not matched by the switch keeps this value and sends the default event.
            var petState = "default";

            switch (mood)
            {
                case PetMood.Happy:
                    petState = States.Happy;
                    break;

                case PetMood.Starving:
                    petState = States.IdleRepeat;
                    break;

                case PetMood.Sleeping:
                    petState = States.SleepIdleRepeat;
                    break;

                case PetMood.Normal:
                    // For example, if the spine root is in the sleep state when Normal is
                    // requested, the result is sleep_2_feed rather than feed.
                    petState = IsSleeping ? States.Sleep2Feed : States.Feed;
                    break;
            }

            return petState;
        }

        /// <summary>
        /// Delegates to the collection built in OnInitialize.
        /// </summary>
        public void ShowAccessory(int accessoryId)
        {
            _accessories.ShowAccessory(accessoryId);
        }

        public void HideAccessory(int accessoryId)
        {
        }

        /// <summary>
        /// Reports visibility as tracked by the accessory collection for this id.
        /// </summary>
        public bool IsAccessoryVisible(int accessoryId)
        {
            return _accessories.IsAccessoryVisible(accessoryId);
        }

        /// <summary>
        /// The spine root event methods send fixed events synchronously and return nothing to
        /// await; the async mood methods post to the same state machine.
        /// </summary>
        public void PetSpineRoot_Default()
        {
            _petSpineRoot.StateMachine.SendEvent("default");
        }

        public void PetSpineRoot_Feed()
        {
            _petSpineRoot.StateMachine.SendEvent("feed");
        }

        public void PetSpineRoot_Happy()
        {
            _petSpineRoot.StateMachine.SendEvent("happy");
        }

        public void PetSpineRoot_Idle()
        {
            _petSpineRoot.StateMachine.SendEvent("idle");
        }

        public void PetSpineRoot_Sad()
        {
            _petSpineRoot.StateMachine.SendEvent("sad");
        }

        public void PetSpineRoot_Sleep2Feed()
        {
            _petSpineRoot.StateMachine.SendEvent("sleep_2_feed");
        }

        public void PetSpineRoot_SleepIdle()
        {
            _petSpineRoot.StateMachine.SendEvent("sleep_idle");
        }

        public void PetSpineRoot_FeedRepeat()
        {
            _petSpineRoot.StateMachine.SendEvent("feed_repeat");
        }

        public void PetSpineRoot_HappyRepeat()
        {
            _petSpineRoot.StateMachine.SendEvent("happy_repeat");
        }

        public void PetSpineRoot_IdleRepeat()
        {
            _petSpineRoot.StateMachine.SendEvent("idle_repeat");
        }

        public void PetSpineRoot_SadRepeat()
        {
            _petSpineRoot.StateMachine.SendEvent("sad_repeat");
        }

        public void PetSpineRoot_Sleep2FeedRepeat()
        {
            _petSpineRoot.StateMachine.SendEvent("sleep_2_feed_repeat");
        }

        public void PetSpineRoot_SleepIdleRepeat()
        {
            _petSpineRoot.StateMachine.SendEvent("sleep_idle_repeat");
        }

        /// <summary>
        /// The pet button accepts up and dis events.
        /// </summary>
        public void PetButton_Up()
        {
            _petButton.StateMachine.SendEvent("up");
        }

        public void PetButton_Dis()
        {
            _petButton.StateMachine.SendEvent("dis");
        }

        /// <summary>
        /// The on and off events go to the node that holds the level-up animation container.
        /// </summary>
        public void LevelUpAnimStates_Off()
        {
            _levelUpAnimStates.StateMachine.SendEvent("off");
        }

        public void LevelUpAnimStates_On()
        {
            _levelUpAnimStates.StateMachine.SendEvent("on");
        }

        /// <summary>
        /// anim_cont holds anim_btn, which contains the name, edit button, pet buttons,
        /// notification and candy nodes.
        /// </summary>
        public void AnimCont_Default()
        {
            _anim_cont.StateMachine.SendEvent("default");
        }

        public void AnimCont_Show()
        {
            _anim_cont.StateMachine.SendEvent("show");
        }

        public void AnimCont_ShowIdle()
        {
            _anim_cont.StateMachine.SendEvent("showIdle");
        }

        /// <summary>
        /// long and short go to the container that holds the name editor.
        /// </summary>
        public void CharacterNameTextContainer_Long()
        {
            _characterNameTextContainer.StateMachine.SendEvent("long");
        }

        public void CharacterNameTextContainer_Short()
        {
            _characterNameTextContainer.StateMachine.SendEvent("short");
        }

        public void TextEditBtnContainer_Off()
        {
            _textEditBtnContainer.StateMachine.SendEvent("off");
        }

        public void TextEditBtnContainer_On()
        {
            _textEditBtnContainer.StateMachine.SendEvent("on");
        }

        public void TextEditBtn_Up()
        {
            _textEditBtn.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// petButtons switches between feed, buy and feed_greyed; the feed and buy buttons inside
        /// it take their own events below.
        /// </summary>
        public void PetButtons_Feed()
        {
            _petButtons.StateMachine.SendEvent("feed");
        }

        public void PetButtons_Buy()
        {
            _petButtons.StateMachine.SendEvent("buy");
        }

        public void PetButtons_FeedGreyed()
        {
            _petButtons.StateMachine.SendEvent("feed_greyed");
        }

        public void FeedBtn_Up()
        {
            _feedBtn.StateMachine.SendEvent("up");
        }

        public void FeedBtn_FeedDis()
        {
            _feedBtn.StateMachine.SendEvent("feed_dis");
        }

        /// <summary>
        /// The feed button animation node sits inside the feed button, so it is found only after
        /// _feedBtn.
        /// </summary>
        public void FeedBtnAnimation_Off()
        {
            _feedBtnAnimation.StateMachine.SendEvent("off");
        }

        public void FeedBtnAnimation_On()
        {
            _feedBtnAnimation.StateMachine.SendEvent("on");
        }

        public void BuyBtn_Up()
        {
            _buyBtn.StateMachine.SendEvent("up");
        }

        public void BuyBtn_Dis()
        {
            _buyBtn.StateMachine.SendEvent("dis");
        }

        /// <summary>
        /// The notification node contains the treats amount text.
        /// </summary>
        public void Notification_Show()
        {
            _notification.StateMachine.SendEvent("show");
        }

        public void Notification_Hide()
        {
            _notification.StateMachine.SendEvent("hide");
        }

        /// <summary>
        /// This node contains the coins amount text.
        /// </summary>
        public void CoinsAnimationStates_Off()
        {
            _coinsAnimationStates.StateMachine.SendEvent("off");
        }

        public void CoinsAnimationStates_On()
        {
            _coinsAnimationStates.StateMachine.SendEvent("on");
        }

        /// <summary>
        /// The sound node takes its own events, separate from the spine root; FeedPetAsync sends
        /// feed here before posting the feed state.
        /// </summary>
        public void SoundStates_Regular()
        {
            _soundStates.StateMachine.SendEvent("regular");
        }

        public void SoundStates_Feed()
        {
            _soundStates.StateMachine.SendEvent("feed");
        }

        public void SoundStates_Happy()
        {
            _soundStates.StateMachine.SendEvent("happy");
        }

        public void SoundStates_Sleep()
        {
            _soundStates.StateMachine.SendEvent("sleep");
        }

        public void SoundStates_SleepToFeed()
        {
            _soundStates.StateMachine.SendEvent("sleepToFeed");
        }

        public void SoundStates_Sad()
        {
            _soundStates.StateMachine.SendEvent("sad");
        }

        public void WalkthroughIntro_Default()
        {
            _walkthroughIntro.StateMachine.SendEvent("default");
        }

        public void WalkthroughIntro_Idle()
        {
            _walkthroughIntro.StateMachine.SendEvent("idle");
        }

        /// <summary>
        /// Sends the same event as PetSpineRoot_Born.
        /// </summary>
        public void WalkthroughIntro_Intro()
        {
            _walkthroughIntro.StateMachine.SendEvent("intro");
        }

        public void WalkthroughIntro_Outro()
        {
            _walkthroughIntro.StateMachine.SendEvent("outro");
        }

        public void WalkthroughIntro_IdleRepeat()
        {
            _walkthroughIntro.StateMachine.SendEvent("idle_repeat");
        }

        public void WalkthroughIntro_IntroRepeat()
        {
            _walkthroughIntro.StateMachine.SendEvent("intro_repeat");
        }

        public void WalkthroughIntro_OutroRepeat()
        {
            _walkthroughIntro.StateMachine.SendEvent("outro_repeat");
        }

        /// <summary>
        /// Each nested lookup searches the node found on an earlier line, so a parent must be
        /// resolved before its children; moving a child lookup above its parent makes it
        /// dereference null.
        /// </summary>
        protected override void InitializeComponents()
        {
            // Top-level nodes are searched in the whole scene object.
            _petSpineRoot = _sceneObject.FindById<ControlNode>("PetSpineRoot");
            _petButton = _sceneObject.FindById<ButtonNode>("petButton");
            _levelUpAnimStates = _sceneObject.FindById<ControlNode>("levelUpAnimStates");
            _anim_cont = _sceneObject.FindById<ControlNode>("anim_cont");
            _coinsAnimationStates = _sceneObject.FindById<ControlNode>("coinsAnimationStates");
            _soundStates = _sceneObject.FindById<ControlNode>("soundStates");
            _walkthroughIntro = _sceneObject.FindById<ControlNode>("walkthroughIntro");
            // From here on, lookups are scoped to a parent node, so an id only needs to be unique
            // within that parent.
            _levelUpAnimation = _levelUpAnimStates.FindById<ContainerNode>("levelUpAnimation");
            _anim_btn = _anim_cont.FindById<ContainerNode>("anim_btn");
            _coinsAmountText = _coinsAnimationStates.FindById<BitmapTextNode>("coinsAmountText");
            _characterNameTextContainer = _anim_btn.FindById<ControlNode>("characterNameTextContainer");
            _textEditBtnContainer = _anim_btn.FindById<ControlNode>("textEditBtnContainer");
            _petButtons = _anim_btn.FindById<ControlNode>("petButtons");
            _notification = _anim_btn.FindById<ControlNode>("notification");
            _candy = _anim_btn.FindById<SpriteNode>("candy");
            _characterNameText = _characterNameTextContainer.FindById<TextLineEditorNode>("characterNameText");
            _textEditBtn = _textEditBtnContainer.FindById<ButtonNode>("textEditBtn");
            _feedBtn = _petButtons.FindById<ButtonNode>("feedBtn");
            _buyBtn = _petButtons.FindById<ButtonNode>("buyBtn");
            _treatsAmountText = _notification.FindById<BitmapTextNode>("treatsAmountText");
            // The name text field is found inside the text line editor, which is itself inside the
            // name container.
            _petNameTextField = _characterNameText.FindById<BitmapTextNode>("petNameTextField");
            _feedBtnAnimation = _feedBtn.FindById<ControlNode>("feedBtnAnimation");

            // Base initialization runs after all fields are assigned.
            base.InitializeComponents();
        }

        #endregion
    }
}
