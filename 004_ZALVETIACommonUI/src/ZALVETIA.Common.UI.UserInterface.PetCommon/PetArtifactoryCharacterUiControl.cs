/*
 * Presents the main pet character scene as a UI control that other code drives through
 * IPetCharacter. After base initialization, OnInitialize builds an accessory collection from the
 * spine root's children and a PetAnimationsCollection over the spine and sound state machines,
 * then starts the idle loop. Mood changes go through that collection under a token linked to this
 * control's lifetime, so disposing the control cancels a mood change that is still running. The
 * remaining public methods send a single named event straight to the spine or sound state machine
 * and await nothing.
 */
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Pet;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Pet;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon
{
    [DynamicSceneResource("{Anim_Pet/MainCharacter}/petLevel.object", AsyncStates.Immediately), NotUniquePerMoment(3)]
    public class PetArtifactoryCharacterUiControl : UiControl, IPetCharacter
    {
        /// <summary>
        /// Linked into every SetMoodStateAsync call so that pending animations stop with the
        /// control; it is cancelled and disposed in Dispose.
        /// </summary>
        private readonly CancellationTokenSource _disposeToken = new CancellationTokenSource();
        /// <summary>
        /// Both collections are null until OnInitialize runs, so IsSleeping and the accessory
        /// methods must not be used before then.
        /// </summary>
        private PetAccessoriesCollection _accessories;
        private PetAnimationsCollection _animations;

        // components
        protected ControlNode _petSpineRoot;
        protected ControlNode _petSounds;
        protected ControlNode _soundStates;

        /// <summary>
        /// PetAnimationsCollection posts its own literals rather than these constants, so each set
        /// of names has to match the scene on its own.
        /// </summary>
        public static class States
        {
            // States petSpineRoot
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

            // States soundStates
            public const string Regular = "regular";
            public const string Sleep = "sleep";
            public const string SleepToFeed = "sleepToFeed";
        }

        public UiControl UiControl => this;

        public bool IsSleeping => _animations.IsSleeping;

        public PetArtifactoryCharacterUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Reads _petSpineRoot and _soundStates, which InitializeComponents must already have
            // found. Building the accessories also hides every accessory node found.
            _accessories = PetAccessoryFactory.Create(_petSpineRoot);
            _animations = new PetAnimationsCollection(_petSpineRoot, _soundStates);
            // Starts the idle loop directly, without going through a mood.
            _animations.IdleRepeatAnimation();
        }

        public async Task SetMoodStateAsync(PetMood mood, CancellationToken token)
        {
            // The linked source fires when either the caller's token or the dispose token is
            // cancelled. It is disposed once the mood change finishes or throws. After disposal,
            // reading _disposeToken.Token throws, so this must not be called then.
            using (var cancellationToken = CancellationTokenSource.CreateLinkedTokenSource(_disposeToken.Token, token))
            {
                await _animations.SetMoodStateAsync(mood, cancellationToken.Token);
            }
        }

        public void ShowAccessory(int accessoryId)
        {
            _accessories.ShowAccessory(accessoryId);
        }

        public void HideAccessory(int accessoryId)
        {
            _accessories.HideAccessory(accessoryId);
        }

        public bool IsAccessoryVisible(int accessoryId) => _accessories.IsAccessoryVisible(accessoryId);

        protected override void Dispose(bool disposing)
        {
            // The base is disposed first; cancelling afterwards still stops any awaited mood
            // change that holds the linked token.
            base.Dispose(disposing);

            if (disposing)
            {
                _disposeToken.Cancel();
                _disposeToken.Dispose();
            }
        }

        // PetSpineRoot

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

        // SoundStates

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

        protected override void InitializeComponents()
        {
            // PetSpineRoot and PetSounds are searched from the scene object, but soundStates is
            // searched only under PetSounds, so PetSounds must be found first.
            _petSpineRoot = _sceneObject.FindById<ControlNode>("PetSpineRoot");
            _petSounds = _sceneObject.FindById<ControlNode>("PetSounds");
            _soundStates = _petSounds.FindById<ControlNode>("soundStates");

            base.InitializeComponents();
        }
    }
}
