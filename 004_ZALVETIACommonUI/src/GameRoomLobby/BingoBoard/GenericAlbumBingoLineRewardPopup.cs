/*
 * Binds the bingo-line-completed popup scene to the base reward popup contract, with an info label
 * that reports how many lines were won. InitializeComponents resolves the scene nodes, the
 * overridden properties expose some of them to the base class, and CollectClicked forwards
 * handlers to the collect button. ExecuteActionWithCoinsFlyingSound surrounds an awaited task with
 * sound-play and sound-stop events on the sounds node. Every node field is null until
 * InitializeComponents has run.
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
    /// Popup representing reward for bingo line or lines
    /// </summary>
    [SceneResource("GenericAlbum/BingoBoardPopups/bingoLineCompleted.object")]
    public class GenericAlbumBingoLineRewardPopup : GenericAlbumBingoBaseRewardPopup
    {
        /// <summary>
        /// Used for a count of 1, and also for zero or negative counts, because only values above 1
        /// pick the plural template.
        /// </summary>
        private const string OneBingoLinesTextTemplate = "You've covered a Bingo Line and won:";
        /// <summary>
        /// {0} receives the line count, so a count of 3 gives "You've covered 3 Bingo Lines and
        /// won:".
        /// </summary>
        private const string SeveralBingoLinesTextTemplate = "You've covered {0} Bingo Lines and won:";

        /// <inheritdoc />
        public override ContainerNode BackgroundHolder => _lineCompleteBackgroungHolder;
        
        /// <inheritdoc />
        public override ContainerNode ButtonBgHolder => _buttonBgHolder;

        /// <inheritdoc />
        public override LinearLayoutGroupNode RewardFormulaHolder => _prizeLine;

        /// <inheritdoc />
        public override ContainerNode FlyingCoinsAnimationHolder => _coinsFlyingHolder;

        /// <inheritdoc />
        public override event Action CollectClicked
        {
            // Subscription goes straight to the collect button, so it needs InitializeComponents
            // to have run first.
            add => _collectBtn.Clicked += value;
            remove => _collectBtn.Clicked -= value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericAlbumBingoLineRewardPopup"/> class.
        /// </summary>
        /// <param name="node">Node.</param>
        public GenericAlbumBingoLineRewardPopup(ContainerNode node)
            : base(node)
        {
        }

        /// <inheritdoc />
        public override async Task ExecuteActionWithCoinsFlyingSound(Task action)
        {
            // Play is sent before the await; an already-completed task gets play and stop back to
            // back.
            CoinsFlyingSounds_SoundPlay();
            try
            {
                await action;
            }
            finally
            {
                // In finally, so the sound stops even when the awaited task throws or is
                // cancelled; the exception still reaches the caller.
                CoinsFlyingSounds_SoundStop();
            }
        }

        /// <inheritdoc />
        public override void SetDaubInfoData(int wonBingoLines)
        {
            // The text is set through the label's TextRenderer: a count of 2 formats the plural
            // template with "2", while 1 or less uses the fixed singular sentence.
            _bingoLinesInfoText.TextRenderer.Text =
                wonBingoLines > 1 
                    ? string.Format(SeveralBingoLinesTextTemplate, wonBingoLines) 
                    : OneBingoLinesTextTemplate;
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
        /// Node references, each assigned once in InitializeComponents, in the order of the scene
        /// hierarchy.
        /// </summary>
        protected BoundsLayoutElementNode _scaleContainer;
        protected ControlNode _popup;
        protected RenderStatesNode _lineCompleteBackgroungHolder;
        protected SpriteNode _topPanelImageHolder;
        protected ButtonNode _collectBtn;
        protected LinearLayoutGroupNode _prizeLine;
        protected MultilineBitmapTextNode _bingoLinesInfoText;
        protected ContainerNode _coinsFlyingHolder;
        protected ControlNode _coinsFlyingSounds;
        protected ContainerNode _buttonBgHolder;

        /// <inheritdoc />
        protected override void InitializeComponents()
        {
            // scaleContainer comes from the scene root and Popup from inside it; most later nodes
            // are searched under Popup, so Popup must be assigned first.
            _scaleContainer = _sceneObject.FindById<BoundsLayoutElementNode>("scaleContainer");
            _popup = _scaleContainer.FindById<ControlNode>("Popup");
            // Returned by BackgroundHolder to the base class.
            _lineCompleteBackgroungHolder = _popup.FindById<RenderStatesNode>("lineCompleteBackgroungHolder");
            _topPanelImageHolder = _popup.FindById<SpriteNode>("topPanelImageHolder");
            _collectBtn = _popup.FindById<ButtonNode>("collectBtn");
            _prizeLine = _popup.FindById<LinearLayoutGroupNode>("prizeLine");
            // The label that SetDaubInfoData writes to.
            _bingoLinesInfoText = _popup.FindById<MultilineBitmapTextNode>("bingoLinesInfoText");
            _coinsFlyingHolder = _popup.FindById<ContainerNode>("coinsFlyingHolder");
            _coinsFlyingSounds = _popup.FindById<ControlNode>("coinsFlyingSounds");
            // buttonBgHolder sits inside the collect button and is returned by ButtonBgHolder, so
            // _collectBtn must be resolved first.
            _buttonBgHolder = _collectBtn.FindById<ContainerNode>("buttonBgHolder");
            // Base initialization runs after all fields are set, so the overridden properties
            // return real nodes if the base reads them during its setup.
            base.InitializeComponents();
        }
    }
}
