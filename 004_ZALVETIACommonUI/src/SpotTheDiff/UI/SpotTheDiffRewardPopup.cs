/*
 * Binds the reward popup scene. InitializeComponents resolves the popup state node and its
 * children. Callers then fill the exposed holders and the prize line with content and drive the
 * intro, coin sound and outro through string events. The claim button's click is exposed as an
 * event whose handlers attach directly to the button, the outro can be awaited through CloseAsync,
 * and back navigation is answered with true in every case.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.SpotTheDiff
{
    // INFO! Comments are only for auto-code-generator purpose.
    [SceneResource("SpotTheDiff/RewardPopup/scene.object")]
    public partial class SpotTheDiffRewardPopup
    {
        /// <summary>
        /// Event names for the popup, button and sound state machines; the senders below use the
        /// same strings.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Up = "up";
            public const string SoundOff = "soundOff";
            public const string SoundOn = "soundOn";
        }
    }

    // INFO! Comments are only for auto-code-generator purpose.
    public partial class SpotTheDiffRewardPopup
    {
        /// <summary>
        /// Root state node; every field except coinsAnimationHolder is looked up beneath it.
        /// </summary>
        protected ControlNode _popupStates;

        /// <summary>
        /// Resolved from the scene root rather than from popupStates.
        /// </summary>
        protected ControlNode _coinsAnimationHolder;

        protected ContainerNode _glowHolder;

        protected ContainerNode _glowBgHolder;

        protected ContainerNode _popupBgHolder;

        protected ContainerNode _headerHolder;

        protected ContainerNode _copyHolder;

        protected ButtonNode _claimBtn;

        protected ContainerNode _bgSquareHolder;

        protected LinearLayoutGroupNode _prizeLine;

        protected ControlNode _coinsSound;

        public ContainerNode GlowHolder => _glowHolder;

        public ContainerNode GlowBgHolder => _glowBgHolder;

        /// <summary>
        /// Exposes _popupBgHolder under a shorter name.
        /// </summary>
        public ContainerNode BgHolder => _popupBgHolder;

        public ContainerNode HeaderHolder => _headerHolder;

        public ContainerNode CopyHolder => _copyHolder;

        public ContainerNode BgSquareHolder => _bgSquareHolder;

        public ContainerNode CoinsAnimationHolder => _coinsAnimationHolder;

        /// <summary>
        /// The custom accessors forward subscriptions straight to _claimBtn.Clicked and keep no
        /// separate handler list. Subscribing before InitializeComponents has assigned the button
        /// therefore throws.
        /// </summary>
        public event Action OnClaimButtonClick
        {
            add { _claimBtn.Clicked += value; }
            remove { _claimBtn.Clicked -= value; }
        }
    }

    // INFO! Comments are only for auto-code-generator purpose.
    public partial class SpotTheDiffRewardPopup : PopupV3Layout<Unit>
    {
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public SpotTheDiffRewardPopup([NotNull] ContainerNode node)
            : base(node)
        {
        }

        /// <summary>
        /// Same as PopupStates_Intro.
        /// </summary>
        public void ShowPopup()
        {
            PopupStates_Intro();
        }

        /// <summary>
        /// Appends icons to prizeLine in enumeration order. Nothing is cleared first, so a second
        /// call adds to the icons already there; an empty sequence changes nothing.
        /// </summary>
        public void AddRewardIcons(IEnumerable<LayoutElementUiControlBase> rewardIcons)
        {
            foreach (var icon in rewardIcons)
            {
                _prizeLine.AddLayoutElementAsChild(icon);
            }
        }

        /// <summary>
        /// Plays the coin sound by sending soundOn to the sound node.
        /// </summary>
        public void PlayCoinsSound()
        {
            CoinsSound_SoundOn();
        }

        /// <summary>
        /// Awaitable form of PopupStates_Outro, cancellable through token.
        /// </summary>
        public Task CloseAsync(CancellationToken token)
        {
            return _popupStates.PostStateMachineEventAsync("outro", token);
        }

        /// <summary>
        /// Returns true for every back-navigation request, whatever state the popup is in.
        /// </summary>
        public override bool OnNavigateBack()
        {
            return true;
        }

        public void PopupStates_Default()
        {
            _popupStates.StateMachine.SendEvent("default");
        }
        public void PopupStates_Intro()
        {
            _popupStates.StateMachine.SendEvent("intro");
        }
        public void PopupStates_Static()
        {
            _popupStates.StateMachine.SendEvent("static");
        }
        public void PopupStates_Outro()
        {
            _popupStates.StateMachine.SendEvent("outro");
        }
        public void ClaimBtn_Up()
        {
            _claimBtn.StateMachine.SendEvent("up");
        }
        public void CoinsSound_SoundOff()
        {
            _coinsSound.StateMachine.SendEvent("soundOff");
        }
        public void CoinsSound_SoundOn()
        {
            _coinsSound.StateMachine.SendEvent("soundOn");
        }

        /// <summary>
        /// popupStates must be resolved first because most later searches start under it; base
        /// initialization runs after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
            _coinsAnimationHolder = _sceneObject.FindById<ControlNode>("coinsAnimationHolder");
            _glowHolder = _popupStates.FindById<ContainerNode>("glowHolder");
            _glowBgHolder = _popupStates.FindById<ContainerNode>("glowBgHolder");
            _popupBgHolder = _popupStates.FindById<ContainerNode>("popupBgHolder");
            _headerHolder = _popupStates.FindById<ContainerNode>("headerHolder");
            _copyHolder = _popupStates.FindById<ContainerNode>("copyHolder");
            _claimBtn = _popupStates.FindById<ButtonNode>("claimBtn");
            _bgSquareHolder = _popupStates.FindById<ContainerNode>("bgSquareHolder");
            _prizeLine = _popupStates.FindById<LinearLayoutGroupNode>("prizeLine");
            _coinsSound = _popupStates.FindById<ControlNode>("coinsSound");

            base.InitializeComponents();
        }
    }
}
