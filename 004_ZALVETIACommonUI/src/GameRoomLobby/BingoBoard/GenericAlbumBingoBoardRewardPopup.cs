/*
 * Binds the bingo-board-completed popup scene to the base reward popup contract.
 * InitializeComponents resolves the named scene nodes, the overridden properties hand some of them
 * to the base class, and CollectClicked forwards handlers to the collect button. Visual and sound
 * changes are made by sending string events to each node's state machine.
 * ExecuteActionWithCoinsFlyingSound surrounds an awaited task with sound-play and sound-stop
 * events. Every node field stays null until InitializeComponents has run, so members that touch
 * nodes must not be used before then.
 */
namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.BingoBoard
{
    using System;
    using System.Threading.Tasks;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Scene.Resources;

    /// <summary>
    /// Popup for bingo baord completetion
    /// </summary>
    [SceneResource("GenericAlbum/BingoBoardPopups/bingoBoardCompleted.object")]
    public class GenericAlbumBingoBoardRewardPopup : GenericAlbumBingoBaseRewardPopup
    {
        /// <inheritdoc />
        public override ContainerNode BackgroundHolder => _boardCompleteBackgroundHolder;

        /// <inheritdoc />
        public override ContainerNode ButtonBgHolder => _buttonBgHolder;

        /// <inheritdoc />
        public override LinearLayoutGroupNode RewardFormulaHolder => _prizeLine;

        /// <inheritdoc />
        public override ContainerNode FlyingCoinsAnimationHolder => _coinsFlyingHolder;

        /// <inheritdoc />
        public override event Action CollectClicked
        {
            // Handlers go straight onto the collect button's Clicked event, so the button must
            // already be resolved; before InitializeComponents, _collectBtn is null and
            // subscribing throws.
            add => _collectBtn.Clicked += value;
            remove => _collectBtn.Clicked -= value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericAlbumBingoBoardRewardPopup"/> class.
        /// </summary>
        /// <param name="node">Node.</param>
        public GenericAlbumBingoBoardRewardPopup(ContainerNode node)
            : base(node)
        {
        }

        /// <inheritdoc />
        public override async Task ExecuteActionWithCoinsFlyingSound(Task action)
        {
            // Play is sent before the await so the sound starts with the action; if the task has
            // already completed, play and stop are sent back to back.
            CoinsFlyingSounds_SoundPlay();
            try
            {
                await action;
            }
            finally
            {
                // Stop is sent in finally, so the sound also ends when the awaited task faults or
                // is cancelled, while the exception still propagates to the caller.
                CoinsFlyingSounds_SoundStop();
            }
        }

        /// <inheritdoc />
        public override void SetCompletionBottomText(string text)
        {
            // Replaces the text of the multiline label that sits under the popup node.
            _completedBoardBottomText.ChangeText(text);
        }

        /// <summary>
        /// Popup_Show
        /// </summary>
        public void Popup_Show()
        {
            // The literal event names used by these helpers match the constants in States, for
            // example "show" equals States.Show; what each event does is defined by the node's
            // state machine.
            _popup.StateMachine.SendEvent("show");
        }
        
        /// <summary>
        /// Popup_Hide
        /// </summary>
        public void Popup_Hide()
        {
            _popup.StateMachine.SendEvent("hide");
        }
        
        /// <summary>
        /// Anim1_Hide
        /// </summary>
        public void Anim1_Hide()
        {
            // Targets the anim_1 node, which is found under the render target rather than directly
            // under Popup.
            _anim_1.StateMachine.SendEvent("hide");
        }
        
        /// <summary>
        /// Anim1_Show
        /// </summary>
        public void Anim1_Show()
        {
            _anim_1.StateMachine.SendEvent("show");
        }
        
        /// <summary>
        /// CollectBtn_Up
        /// </summary>
        public void CollectBtn_Up()
        {
            // Puts the collect button into its "up" state.
            _collectBtn.StateMachine.SendEvent("up");
        }
        
        /// <summary>
        /// Triggers game specific state 'CoinsFlyingSounds_SoundStop'
        /// </summary>
        public void CoinsFlyingSounds_SoundStop()
        {
            // Called from the finally block of ExecuteActionWithCoinsFlyingSound, and can also be
            // called directly.
            _coinsFlyingSounds.StateMachine.SendEvent("soundStop");
        }
        
        /// <summary>
        /// Triggers game specific state 'CoinsFlyingSounds_SoundPlay'
        /// </summary>
        public void CoinsFlyingSounds_SoundPlay()
        {
            _coinsFlyingSounds.StateMachine.SendEvent("soundPlay");
        }

        /// <summary>
        /// States.
        /// </summary>
        public static class States
        {
            /// <summary>
            /// Show
            /// </summary>
            public const string Show = "show";
            
            /// <summary>
            /// Hide
            /// </summary>
            public const string Hide = "hide";
            
            /// <summary>
            /// Up
            /// </summary>
            public const string Up = "up";
            
            /// <summary>
            /// SoundStop
            /// </summary>
            public const string SoundStop = "soundStop";
            
            /// <summary>
            /// SoundPlay
            /// </summary>
            public const string SoundPlay = "soundPlay";
        }
        #pragma warning disable
        /// <summary>
        /// Node references, each assigned once in InitializeComponents; the order of the lookups
        /// follows the scene hierarchy.
        /// </summary>
        protected BoundsLayoutElementNode _scaleContainer;
        protected ControlNode _popup;
        protected RenderStatesNode _boardCompleteBackgroundHolder;
        protected RenderTargetNode _render;
        protected SpriteNode _completedBoardHolder;
        protected LinearLayoutGroupNode _prizeLine;
        protected ButtonNode _collectBtn;
        protected MultilineBitmapTextNode _completedBoardBottomText;
        protected SpriteNode _topPanelImageHolder;
        protected ContainerNode _coinsFlyingHolder;
        protected ControlNode _coinsFlyingSounds;
        protected ControlNode _anim_1;
        protected ContainerNode _buttonBgHolder;

        /// <inheritdoc />
        protected override void InitializeComponents()
        {
            // Lookups run from the outside in: scaleContainer from the scene root, Popup within
            // it, and most other nodes within Popup, so each parent is assigned before its
            // children are searched.
            _scaleContainer = _sceneObject.FindById<BoundsLayoutElementNode>("scaleContainer");
            _popup = _scaleContainer.FindById<ControlNode>("Popup");
            // Exposed to the base class through BackgroundHolder.
            _boardCompleteBackgroundHolder = _popup.FindById<RenderStatesNode>("boardCompleteBackgroundHolder");
            _render = _popup.FindById<RenderTargetNode>("render");
            _completedBoardHolder = _popup.FindById<SpriteNode>("CompletedBoardHolder");
            // Exposed through RewardFormulaHolder as the linear layout for the prize line.
            _prizeLine = _popup.FindById<LinearLayoutGroupNode>("prizeLine");
            _collectBtn = _popup.FindById<ButtonNode>("collectBtn");
            _completedBoardBottomText = _popup.FindById<MultilineBitmapTextNode>("completedBoardBottomText");
            _topPanelImageHolder = _popup.FindById<SpriteNode>("topPanelImageHolder");
            _coinsFlyingHolder = _popup.FindById<ContainerNode>("coinsFlyingHolder");
            _coinsFlyingSounds = _popup.FindById<ControlNode>("coinsFlyingSounds");
            // anim_1 is searched under _render, so _render must be assigned first.
            _anim_1 = _render.FindById<ControlNode>("anim_1");
            // buttonBgHolder lives inside the collect button, so _collectBtn must be resolved
            // first; ButtonBgHolder returns this node.
            _buttonBgHolder = _collectBtn.FindById<ContainerNode>("buttonBgHolder");
            // Base initialization runs only after every field is assigned, so the overridden
            // properties already return real nodes if the base reads them during its setup.
            base.InitializeComponents();
        }
    }
}
