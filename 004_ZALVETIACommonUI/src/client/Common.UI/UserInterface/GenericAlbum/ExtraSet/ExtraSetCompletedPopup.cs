/*
 * Wraps the completed extra-set popup scene. An animation state node plays intro and outro, a
 * claim button inside it reports clicks, and a layout group holds rewards. Separate root nodes
 * hold the flying coins and their sound. Show fires the intro synchronously, while HideAsync posts
 * the outro and returns a task the caller can await. PlayCoinsSound is separate from Show, so the
 * caller chooses when the coin sound starts.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Extensions;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.ExtraSet
{
    [SceneResource("ExtraSet/CompletedExtraSetPopup/scene.object")]
    public class ExtraSetCompletedPopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// Handlers go directly onto _btnClaim.Clicked, so they can only be added after
        /// InitializeComponents has assigned the button.
        /// </summary>
        public event Action OnClaimButtonClicked
        {
            add => _btnClaim.Clicked += value;
            remove => _btnClaim.Clicked -= value;
        }
        
        public LinearLayoutGroupNode RewardHolder => _rewardHolder;
        public ContainerNode ButtonHolder => _buttonHolder;
        /// <summary>
        /// The coins node is typed here as ContainerNode, so callers work with it through container
        /// members only.
        /// </summary>
        public ContainerNode FlyingCoinsHolder => _coinsAnimationHolder;
        
        #region Protected and private components declarations
        protected ControlNode _popupAnimStates;  // intro, static, outro, empty, up, soundOff, soundOn
        protected ControlNode _coinsAnimationHolder;
        protected ControlNode _coinsFlyingSounds;  // soundOff, soundOn
        protected ButtonNode _btnClaim;
        protected LinearLayoutGroupNode _rewardHolder;
        protected ContainerNode _buttonHolder;
        #endregion

        #region Constructors
        public ExtraSetCompletedPopup(ContainerNode node) : base(node)
        {
        }
        #endregion
        
        public void Show()
        {
            PopupAnimStates_Intro();
        }

        /// <summary>
        /// Posts outro rather than sending it, and returns the task from PostStateMachineEventAsync
        /// with the caller's token. There is no state check first, so two calls post outro twice.
        /// </summary>
        public Task HideAsync(CancellationToken token)
        {
            return _popupAnimStates.PostStateMachineEventAsync("outro", token);
        }

        /// <summary>
        /// Only switches the sound node on; this class sends soundOff only through
        /// CoinsFlyingSounds_SoundOff.
        /// </summary>
        public void PlayCoinsSound()
        {
            CoinsFlyingSounds_SoundOn();
        }
        
        #region States methods
        public static class States
        {
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Empty = "empty";
            public const string Up = "up";
            public const string SoundOff = "soundOff";
            public const string SoundOn = "soundOn";
        }

        public void PopupAnimStates_Intro()
        {
            _popupAnimStates.StateMachine.SendEvent("intro");
        }
        
        public void PopupAnimStates_Static()
        {
            _popupAnimStates.StateMachine.SendEvent("static");
        }

        public void PopupAnimStates_Outro()
        {
            _popupAnimStates.StateMachine.SendEvent("outro");
        }

        public void PopupAnimStates_Empty()
        {
            _popupAnimStates.StateMachine.SendEvent("empty");
        }

        public void BtnClaim_Up()
        {
            _btnClaim.StateMachine.SendEvent("up");
        }

        public void CoinsFlyingSounds_SoundOff()
        {
            _coinsFlyingSounds.StateMachine.SendEvent("soundOff");
        }
        
        public void CoinsFlyingSounds_SoundOn()
        {
            _coinsFlyingSounds.StateMachine.SendEvent("soundOn");
        }
        
        #endregion
        
        protected override void InitializeComponents()
        {
            // Three nodes are looked up at the scene root and the rest under popupAnimStates or
            // btnClaim. The holder id is the capitalised ButtonHolder, and the base initialization
            // runs only after every field is set.
            _popupAnimStates = _sceneObject.FindById<ControlNode>("popupAnimStates");
            _coinsAnimationHolder = _sceneObject.FindById<ControlNode>("coinsAnimationHolder");
            _coinsFlyingSounds = _sceneObject.FindById<ControlNode>("coinsFlyingSounds");
            _btnClaim = _popupAnimStates.FindById<ButtonNode>("btnClaim");
            _rewardHolder = _popupAnimStates.FindById<LinearLayoutGroupNode>("rewardHolder");
            _buttonHolder = _btnClaim.FindById<ContainerNode>("ButtonHolder");
            
            base.InitializeComponents();
        }
    }
}
