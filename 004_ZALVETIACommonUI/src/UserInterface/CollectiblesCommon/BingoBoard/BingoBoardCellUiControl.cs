/*
 * Drives one bingo board tile by sending string events to the state machines of named scene nodes.
 * InitializeComponents looks the nodes up by id, and OnInitialize turns tile button clicks into
 * CellClicked. SetDataAsync maps a cell type to a pegasus look, a title state and a star count.
 * For daubed cells it first awaits an optional image loader on the pegasus holder. HighlightCell
 * and UnHighlightCell switch the tile indication on and off, and the States constants are the
 * event names these methods send.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Enums = ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.BingoBoard.Enums;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.BingoBoard
{
    [NotUniquePerMoment(25)]
    [DynamicSceneResource("{RomanRiddle}/BingoBoard/tileOfBingo.object")]
    public class BingoBoardCellUiControl : UiControl
    {
        protected ControlNode _title;
        protected ButtonNode _tileBtn;
        protected ControlNode _pegasusState;
        protected ControlNode _stars;
        protected ControlNode _tileIndication;
        protected ContainerNode _scratchCardHolder;
        protected ContainerNode _tooltipHolder;
        protected VideoSpriteNode _change_fx;
        protected ContainerNode _pegasusHolder;

        /// <summary>
        /// Starts with an empty handler, so the click forwarder in OnInitialize can invoke it
        /// without a null check even when nobody has subscribed.
        /// </summary>
        public event Action CellClicked = () => { };

        public BingoBoardCellUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
        
        /// <summary>
        /// Container found under the Title node during InitializeComponents; null before then.
        /// </summary>
        public ContainerNode TooltipHolder
        {
            get { return _tooltipHolder; }
        }

        /// <summary>
        /// Returns the node found as "scratchCardHolder"; SetDataAsync hides it for daubed cells.
        /// </summary>
        public ContainerNode ExtraRewardHolder
        {
            get { return _scratchCardHolder; }
        }
        
        /// <summary>
        /// The same container that SetDataAsync passes to the image loader for daubed cells.
        /// </summary>
        public ContainerNode PegasusHolder
        {
            get { return _pegasusHolder; }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The lambda reads CellClicked only when a click happens, so handlers added after
            // initialization are still reached.
            _tileBtn.Clicked += () => CellClicked();
        }

        /// <summary>
        /// The cell type picks all the states. For example, DummyCell with rarity 3 sends gold,
        /// collectTile and 3_stars, and CellToDaub with rarity 3 sends dark, unCollectTile and
        /// 3_stars. DaubedCell ignores cardRarity, and any other enum value changes nothing.
        /// </summary>
        public async Task SetDataAsync(Enums.BingoCellType bingoCellType, int cardRarity, Func<ContainerNode, Task> loadImageTask, bool withApplyAnimation = false)
        {
            switch (bingoCellType)
            {
                case Enums.BingoCellType.DummyCell:
                    PegasusState_Gold();
                    Title_CollectTile();
                    SetStarRarity(cardRarity);
                    break;
                case Enums.BingoCellType.CellToDaub:
                    PegasusState_Dark();
                    Title_UnCollectTile();
                    SetStarRarity(cardRarity);
                    break;
                case Enums.BingoCellType.DaubedCell:
                    PegasusState_Regular();
                    // A null loader skips the image, but the cell still switches to the regular
                    // daubed look.
                    if (loadImageTask != null)
                    {
                        // The image load is awaited before the stars and title are touched, so the
                        // title event comes only after the image has loaded.
                        await loadImageTask(_pegasusHolder);
                    }
                    // 0 falls into the default branch of SetStarRarity, so daubed cells always
                    // hide their stars.
                    SetStarRarity(0);
                    ExtraRewardHolder.Visible = false;
                    // The flag picks transformState in place of collectTile, which is the only
                    // difference between an animated and a plain daub.
                    if (withApplyAnimation)
                    {
                        Title_TransformState();
                    }
                    else
                    {
                        Title_CollectTile();
                    }

                    break;
            }
        }

        /// <summary>
        /// Adds the given image node under the pegasus holder and ignores null.
        /// </summary>
        private void SetPegasusImage(WebImageNode webImageNode)
        {
            if (webImageNode == null)
            {
                return;
            }
            _pegasusHolder.AddChild(webImageNode);
        }
        
        /// <summary>
        /// Values 1 to 5 send the matching star event. Any other value, such as 0, -1 or 6, hides
        /// the stars.
        /// </summary>
        private void SetStarRarity(int starsRarity)
        {
            switch (starsRarity)
            {
                case 1: 
                    Stars_1Stars();
                    break;
                case 2:
                    Stars_2Stars();
                    break;
                case 3:
                    Stars_3Stars();
                    break;
                case 4:
                    Stars_4Stars();
                    break;
                case 5:
                    Stars_5Stars();
                    break;
                default:
                    Stars_HideStar();
                    break;
            }
        }

        public void HighlightCell()
        {
            TileIndication_AnimShow();
        }
        
        /// <summary>
        /// Sends animHide only when the indication is not already in the default state, so a cell
        /// that was never highlighted does not play a hide animation. HighlightCell sends animShow
        /// every time.
        /// </summary>
        public void UnHighlightCell()
        {
            if (!_tileIndication.IsInState(States.Default))
            {
                TileIndication_AnimHide();                
            }
        }

        /// <summary>
        /// Each helper sends one States constant straight to one node's state machine through
        /// SendEvent.
        /// </summary>
        public void Title_UnCollectTile() { _title.StateMachine.SendEvent(States.UnCollectTile); }
        public void Title_TransformState() { _title.StateMachine.SendEvent(States.TransformState); }
        public void Title_CollectTile() { _title.StateMachine.SendEvent(States.CollectTile); }
        public void PegasusState_Dark() { _pegasusState.StateMachine.SendEvent(States.Dark); }
        public void PegasusState_Regular() { _pegasusState.StateMachine.SendEvent(States.Regular); }
        public void PegasusState_Gold() { _pegasusState.StateMachine.SendEvent(States.Gold); }
        public void Stars_HideStar() { _stars.StateMachine.SendEvent(States.HideStar); }
        public void Stars_1Stars() { _stars.StateMachine.SendEvent(States.N1Stars); }
        public void Stars_2Stars() { _stars.StateMachine.SendEvent(States.N2Stars); }
        public void Stars_3Stars() { _stars.StateMachine.SendEvent(States.N3Stars); }
        public void Stars_4Stars() { _stars.StateMachine.SendEvent(States.N4Stars); }
        public void Stars_5Stars() { _stars.StateMachine.SendEvent(States.N5Stars); }
        public void TileIndication_Default() { _tileIndication.StateMachine.SendEvent(States.Default); }
        public void TileIndication_AnimShow() { _tileIndication.StateMachine.SendEvent(States.AnimShow); }
        public void TileIndication_AnimHide() { _tileIndication.StateMachine.SendEvent(States.AnimHide); }
        public void TileBtn_Up() { _tileBtn.StateMachine.SendEvent(States.Up); }
        
        /// <summary>
        /// Title and tileBtn are searched from the scene root. The other nodes are searched inside
        /// Title, and pegasusHolder inside pegasusState, so this lookup order must be kept.
        /// base.InitializeComponents runs only after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _title = _sceneObject.FindById<ControlNode>("Title");
            _tileBtn = _sceneObject.FindById<ButtonNode>("tileBtn");
            _pegasusState = _title.FindById<ControlNode>("pegasusState");
            _stars = _title.FindById<ControlNode>("stars");
            _tileIndication = _title.FindById<ControlNode>("tileIndication");
            _scratchCardHolder = _title.FindById<ContainerNode>("scratchCardHolder");
            _tooltipHolder = _title.FindById<ContainerNode>("tooltipHolder");
            _change_fx = _title.FindById<VideoSpriteNode>("change_fx");
            _pegasusHolder = _pegasusState.FindById<ContainerNode>("pegasusHolder");

            base.InitializeComponents();
        }

        public static class States
        {
            public const string UnCollectTile = "unCollectTile";
            public const string TransformState = "transformState";
            public const string CollectTile = "collectTile";

            public const string Dark = "dark";

            public const string Regular = "regular";
            public const string Gold = "gold";

            public const string HideStar = "hideStar";

            public const string N1Stars = "1_stars";

            public const string N2Stars = "2_stars";

            public const string N3Stars = "3_stars";

            public const string N4Stars = "4_stars";

            public const string N5Stars = "5_stars";

            public const string Default = "default";

            public const string AnimShow = "animShow";

            public const string AnimHide = "animHide";

            public const string Up = "up";
        }
    }
}
