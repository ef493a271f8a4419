/*
 * Controls a pet character scene. It looks up a set of named nodes, forwards pet-button clicks as
 * PetClicked, and turns two named events from the level-up animation into StartChangeCharacter and
 * AnimationEnded. Cloud transitions can be posted asynchronously by joining a state-name prefix
 * and a suffix, or sent directly through the per-state methods. A wash-me overlay can be attached
 * under the stars holder, and removing it clears that holder. All other public methods send one
 * constant from States to the state machine of a specific node.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;
using Slots.Common.Scene.Resources;
using Monosyne.Events.Filters;
using ZALVETIA.Common.UI.UserInterface.PetCommon.WashMe;

namespace ZALVETIA.Common.UI.UserInterface.Pet
{
    [NotUniquePerMoment(2)]
    [SceneResource("PetCommon/Character/pet.object")]
    public class PetCharacterUiControl : Slots.Common.Screen.UiControl
    {
        protected ControlNode _petHolder;

        protected ControlNode _accessoryReceiveStates;

        protected ControlNode _feedBtnHolder;
        protected ButtonNode _petButton;
        protected ControlNode _levelUpAnimStates;
        protected ControlNode _cloudStates;
        
        protected ControlNode _starsWashHolder;

        protected ContainerNode _levelUpAnimation;

        public event Action PetClicked;

        public event Action StartChangeCharacter;

        public event Action AnimationEnded;

        /// <summary>
        /// The pet holder is exposed as a ContainerNode so callers can place character content into
        /// it.
        /// </summary>
        public ContainerNode CharacterHolder => _petHolder;
        
        public ControlNode FeedBtnHolder => _feedBtnHolder;
        
        public PetCharacterUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _petButton.Clicked += () =>
            {
                PetClicked?.Invoke();
            };

            // Filters on the animation node match events by name. "changePetObject" raises
            // StartChangeCharacter, and "endAnimation" raises AnimationEnded, in whatever order
            // the animation emits them.
            _levelUpAnimation.EventFilters.Add(new Slots.Common.EventFilterByEventName("changePetObject",
                () => { StartChangeCharacter?.Invoke(); }));

            _levelUpAnimation.EventFilters.Add(new Slots.Common.EventFilterByEventName("endAnimation",
                () => { AnimationEnded?.Invoke(); }));
        }

        public Task AccessoryReceivedCloudOutro(System.Threading.CancellationToken disposeToken, string stateName)
        {
            // The event name is the prefix plus "Outro", so "leftCloud" posts "leftCloudOutro",
            // which matches States.LeftCloudOutro. Any other prefix yields a name outside the
            // States list.
            return _cloudStates.PostStateMachineEventAsync(stateName + "Outro", disposeToken);
        }

        public Task AccessoryReceivedCloudIntroDelay(System.Threading.CancellationToken disposeToken, string stateName)
        {
            // Likewise, "centerCloud" posts "centerCloudIntroDelay". Unlike the CloudStates_
            // methods, this returns a Task tied to the dispose token.
            return _cloudStates.PostStateMachineEventAsync(stateName + "IntroDelay", disposeToken);
        }
        
        public void AddWashMeOverlay(PetWashMeCharacterOverlayUiControl overlayUiControl)
        {
            // Each call adds one more child, and then starts the star animation on the added
            // overlay.
            _starsWashHolder.AddChild(overlayUiControl);
            overlayUiControl.StarsAnimation_StarsAnimation();
        }

        public void RemoveWashMeOverlay()
        {
            // This removes every child of the holder, not just the last overlay that was added.
            _starsWashHolder.RemoveAllChildren();
        }

        #region State Machines

        /// <summary>
        /// Each constant is an event name sent to one particular node's state machine. The cloud
        /// names are the same strings that the async methods build from a prefix and a suffix.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string IntroDelay = "introDelay";
            public const string Outro = "outro";

            public const string Up = "up";
            public const string Dis = "dis";
            public const string DisDelay = "disDelay";

            public const string Off = "off";
            public const string On = "on";

            public const string NoCloud = "noCloud";

            public const string LeftCloudIntro = "leftCloudIntro";
            public const string CenterCloudIntro = "centerCloudIntro";
            public const string RightCloudIntro = "rightCloudIntro";

            public const string LeftCloudOutro = "leftCloudOutro";
            public const string CenterCloudOutro = "centerCloudOutro";
            public const string RightCloudOutro = "rightCloudOutro";

            public const string LeftCloudIntroDelay = "leftCloudIntroDelay";
            public const string CenterCloudIntroDelay = "centerCloudIntroDelay";
            public const string RightCloudIntroDelay = "rightCloudIntroDelay";
        }

        public void AccessoryReceiveStates_Empty()
        {
            _accessoryReceiveStates.StateMachine.SendEvent(States.Empty);
        }

        public void AccessoryReceiveStates_Intro()
        {
            _accessoryReceiveStates.StateMachine.SendEvent(States.Intro);
        }

        public void AccessoryReceiveStates_IntroDelay()
        {
            _accessoryReceiveStates.StateMachine.SendEvent(States.IntroDelay);
        }

        public void AccessoryReceiveStates_Outro()
        {
            _accessoryReceiveStates.StateMachine.SendEvent(States.Outro);
        }

        public void PetButton_Up()
        {
            _petButton.StateMachine.SendEvent(States.Up);
        }

        public void PetButton_Dis()
        {
            _petButton.StateMachine.SendEvent(States.Dis);
        }

        public void PetButton_DisDelay()
        {
            _petButton.StateMachine.SendEvent(States.DisDelay);
        }

        public void LevelUpAnimStates_Off()
        {
            _levelUpAnimStates.StateMachine.SendEvent(States.Off);
        }

        public void LevelUpAnimStates_On()
        {
            _levelUpAnimStates.StateMachine.SendEvent(States.On);
        }

        public void CloudStates_NoCloud()
        {
            _cloudStates.StateMachine.SendEvent(States.NoCloud);
        }

        public void CloudStates_LeftCloudIntro()
        {
            _cloudStates.StateMachine.SendEvent(States.LeftCloudIntro);
        }

        public void CloudStates_CenterCloudIntro()
        {
            _cloudStates.StateMachine.SendEvent(States.CenterCloudIntro);
        }

        public void CloudStates_RightCloudIntro()
        {
            _cloudStates.StateMachine.SendEvent(States.RightCloudIntro);
        }

        public void CloudStates_LeftCloudOutro()
        {
            _cloudStates.StateMachine.SendEvent(States.LeftCloudOutro);
        }

        public void CloudStates_CenterCloudOutro()
        {
            _cloudStates.StateMachine.SendEvent(States.CenterCloudOutro);
        }

        public void CloudStates_RightCloudOutro()
        {
            _cloudStates.StateMachine.SendEvent(States.RightCloudOutro);
        }

        public void CloudStates_LeftCloudIntroDelay()
        {
            _cloudStates.StateMachine.SendEvent(States.LeftCloudIntroDelay);
        }

        public void CloudStates_CenterCloudIntroDelay()
        {
            _cloudStates.StateMachine.SendEvent(States.CenterCloudIntroDelay);
        }

        public void CloudStates_RightCloudIntroDelay()
        {
            _cloudStates.StateMachine.SendEvent(States.RightCloudIntroDelay);
        }

        #endregion

        protected override void InitializeComponents()
        {
            _petHolder = _sceneObject.FindById<ControlNode>("petHolder");
            _accessoryReceiveStates = _sceneObject.FindById<ControlNode>("accessoryReceiveStates");
            _feedBtnHolder = _sceneObject.FindById<ControlNode>("feedBtnHolder");
            _petButton = _sceneObject.FindById<ButtonNode>("petButton");
            _levelUpAnimStates = _sceneObject.FindById<ControlNode>("levelUpAnimStates");
            _cloudStates = _sceneObject.FindById<ControlNode>("cloudStates");
            _starsWashHolder = _sceneObject.FindById<ControlNode>("starsWashHolder");
            // The level-up animation is found under levelUpAnimStates, so that node is looked up
            // first. OnInitialize attaches filters to it, which means these fields must be
            // assigned before initialization runs.
            _levelUpAnimation = _levelUpAnimStates.FindById<ContainerNode>("levelUpAnimation");
            
            base.InitializeComponents();
        }
    }
}
