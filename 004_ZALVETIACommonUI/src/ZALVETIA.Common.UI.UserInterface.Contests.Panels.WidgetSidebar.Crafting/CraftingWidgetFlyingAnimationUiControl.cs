/*
 * Drives the crafting "flying box" animation scene. InitializeComponents looks up the named child
 * nodes inside the scene object. The public methods then either send string events to those nodes'
 * state machines or set their bitmap text. A typical caller sets the box look and title with
 * SetBoxType, sets the subtitle with SetBoxSource, and then plays the explosion with
 * ShowAnimationAsync or CraftingItems_BoxExplosion. Every method depends on fields that are only
 * assigned in InitializeComponents, so calling one before that step reaches a null node.
 */
namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar.Crafting
{
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Ext;
    using Slots.Common.API.Model.Crafting;
    using Slots.Common.Crafting.Enums;
    using Slots.Common.Screen;
    using Slots.Common.Scene.Resources;
#pragma warning disable 1591

    /// <summary>
    /// The attribute binds this control to the scene object file at this path, so every id looked
    /// up in InitializeComponents and every event string sent below must exist in that file.
    /// </summary>
    [SceneResource("WidgetSidebar/FlyingAnimations/craftingtems.object", AsyncStates.StartLoaded)]
    public class CraftingWidgetFlyingAnimationUiControl : LayoutElementUiControl
    {
        #region SceneObject ids

        /// <summary>
        /// Event names matching the strings that the methods below send; the methods use their own
        /// literals rather than these constants, so editing a constant here does not change what is
        /// sent.
        /// </summary>
        public static class States
        {
            public const string Hide = /*state*/"hide";
            public const string BoxExplosion = /*state*/"boxExplosion";
            public const string Closed = /*state*/"closed";
            public const string Open = /*state*/"open";
            public const string Small = /*state*/"small";
            public const string Large = /*state*/"large";
            public const string Chunky = /*state*/"chunky";
            public const string Jumbo = /*state*/"jumbo";
            public const string Supreme = /*state*/"supreme";
            public const string Ultimate = /*state*/"ultimate";
            public const string Luxe = /*state*/"luxe";
            public const string Deluxe = /*state*/"deluxe";
            public const string Special = /*state*/"special";
            public const string SpecialXL = /*state*/"specialXL";
            public const string Christmas = /*state*/"christmas";
            public const string Black = /*state*/"black";
            public const string Sweet = /*state*/"sweet";
            public const string Elite = /*state*/"elite";
            public const string Memorial = /*state*/"memorial";
            public const string Crave = /*state*/"crave";
        }


        /// <summary>
        /// Root of the animation; the other nodes are found under it, and it receives the hide and
        /// boxExplosion events.
        /// </summary>
        protected ControlNode _craftingItems;
        protected ColorCorrectionNode _item_big;
        /// <summary>
        /// Serves only as the parent through which _titleTxt is found.
        /// </summary>
        protected RenderStatesNode _title_bar;
        /// <summary>
        /// Serves only as the parent through which _underTxt is found.
        /// </summary>
        protected RenderStatesNode _from_txt;
        /// <summary>
        /// Holds the closed/open toggle and is the parent of both box-variant nodes, which each
        /// take the same set of variant event names.
        /// </summary>
        protected ControlNode _boxState;
        protected BitmapTextNode _titleTxt;
        protected BitmapTextNode _underTxt;
        protected ControlNode _boxTypeClosed;
        protected ControlNode _boxTypeOpen;

        #endregion


        public CraftingWidgetFlyingAnimationUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Posts boxExplosion to the root node through the async state-machine API and returns that
        /// task with the caller's cancellation token, so callers can await it;
        /// CraftingItems_BoxExplosion sends the same event without returning anything to wait on.
        /// </summary>
        public Task ShowAnimationAsync(CancellationToken cancellationToken)
        {
            return _craftingItems.PostStateMachineEventAsync("boxExplosion", cancellationToken);
        }

        /// <summary>
        /// Sets the subtitle from the reward's trigger type, for example Blast gives "From BLASTS".
        /// There is no default branch, so a trigger type not listed here leaves whatever text was
        /// shown before.
        /// </summary>
        public void SetBoxSource(CraftingTriggerType triggerType)
        {
            switch (triggerType)
            {
                case CraftingTriggerType.Purchase:
                    _underTxt.TextRenderer.Text = "From PURCHASE";
                    break;
                case CraftingTriggerType.Challenge:
                    _underTxt.TextRenderer.Text = "From CHALLENGE";
                    break;
                case CraftingTriggerType.Video:
                    _underTxt.TextRenderer.Text = "From VIDEO ADS";
                    break;
                case CraftingTriggerType.PaddysTreasure:
                    _underTxt.TextRenderer.Text = "From PADDY'S TREASURE";
                    break;
                case CraftingTriggerType.TreasureHunt:
                    _underTxt.TextRenderer.Text = "From TREASURE HUNT";
                    break;
                case CraftingTriggerType.Contest:
                    _underTxt.TextRenderer.Text = "From CONTEST";
                    break;
                case CraftingTriggerType.Spin:
                    _underTxt.TextRenderer.Text = "From SPIN";
                    break;
                case CraftingTriggerType.LevelUp:
                    _underTxt.TextRenderer.Text = "From LEVEL UP";
                    break;
                case CraftingTriggerType.Walkthrough:
                    _underTxt.TextRenderer.Text = "From WALKTHROUGH";
                    break;
                case CraftingTriggerType.Blast:
                    _underTxt.TextRenderer.Text = "From BLASTS";
                    break;
                case CraftingTriggerType.Pet:
                    _underTxt.TextRenderer.Text = "From PET";
                    break;
                case CraftingTriggerType.WheelReward:
                    _underTxt.TextRenderer.Text = "From WHEEL REWARD";
                    break;
                case CraftingTriggerType.BoardReward:
                    _underTxt.TextRenderer.Text = "From BOARD REWARD";
                    break;
                case CraftingTriggerType.BoardGameReward:
                    _underTxt.TextRenderer.Text = "From BOARD GAME REWARD";
                    break;
                case CraftingTriggerType.MoneyTree:
                    _underTxt.TextRenderer.Text = "From MONEY TREE";
                    break;
                case CraftingTriggerType.DailyChallenge:
                    _underTxt.TextRenderer.Text = "From DAILY CHALLENGE";
                    break;
                case CraftingTriggerType.ExplorerChallenge:
                    _underTxt.TextRenderer.Text = "From EXPLORER CHALLENGE";
                    break;
                case CraftingTriggerType.PowerChallenge:
                    _underTxt.TextRenderer.Text = "From POWER CHALLENGE";
                    break;
                case CraftingTriggerType.MasterChallenge:
                    _underTxt.TextRenderer.Text = "From MASTER CHALLENGE";
                    break;
                case CraftingTriggerType.Pachinko:
                    _underTxt.TextRenderer.Text = "From PACHINKO";
                    break;
                case CraftingTriggerType.DailyQuest:
                    _underTxt.TextRenderer.Text = "From DAILY QUEST";
                    break;
                case CraftingTriggerType.SpecialQuestReward:
                    _underTxt.TextRenderer.Text = "From SPECIAL QUEST REWARD";
                    break;
                case CraftingTriggerType.FortunePalace:
                    _underTxt.TextRenderer.Text = "From FORTUNE PALACE";
                    break;
            }
        }

        /// <summary>
        /// Resets the box to its closed state first, so the closed variant chosen below is the one
        /// being configured, then picks the closed look and the title. Box maps to the "large" look
        /// titled "CLASSIC BOX", and any type not listed falls back to "large" with "BASIC BOX".
        /// Titles do not always echo the enum name: Sweet shows "LUCKY BOX" and Memorial shows
        /// "TOPPINGS BOX". The open variant is not touched here, so a caller that opens the box
        /// must choose the matching BoxTypeOpen_ look itself.
        /// </summary>
        public void SetBoxType(CraftingBoxTypes packageType)
        {
            BoxState_Closed();
            switch (packageType)
            {
                case CraftingBoxTypes.Box:
                    BoxTypeClosed_Large();
                    _titleTxt.TextRenderer.Text = "CLASSIC BOX";
                    break;
                case CraftingBoxTypes.Chunky:
                    BoxTypeClosed_Chunky();
                    _titleTxt.TextRenderer.Text = "CHUNKY BOX";
                    break;
                case CraftingBoxTypes.Jumbo:
                    BoxTypeClosed_Jumbo();
                    _titleTxt.TextRenderer.Text = "JUMBO BOX";
                    break;
                case CraftingBoxTypes.Supreme:
                    BoxTypeClosed_Supreme();
                    _titleTxt.TextRenderer.Text = "SUPREME BOX";
                    break;
                case CraftingBoxTypes.Ultimate:
                    BoxTypeClosed_Ultimate();
                    _titleTxt.TextRenderer.Text = "ULTIMATE BOX";
                    break;
                case CraftingBoxTypes.Luxe:
                    BoxTypeClosed_Luxe();
                    _titleTxt.TextRenderer.Text = "LUXE BOX";
                    break;
                case CraftingBoxTypes.Deluxe:
                    BoxTypeClosed_Deluxe();
                    _titleTxt.TextRenderer.Text = "DELUXE BOX";
                    break;
                case CraftingBoxTypes.Special:
                    BoxTypeClosed_Special();
                    _titleTxt.TextRenderer.Text = "SPECIAL BOX";
                    break;
                case CraftingBoxTypes.Christmas:
                    BoxTypeClosed_Christmas();
                    _titleTxt.TextRenderer.Text = "CHRISTMAS BOX";
                    break;
                case CraftingBoxTypes.SpecialXL:
                    BoxTypeClosed_SpecialXL();
                    _titleTxt.TextRenderer.Text = "XL SPECIAL BOX";
                    break;
                case CraftingBoxTypes.Sweet:
                    BoxTypeClosed_Sweet();
                    _titleTxt.TextRenderer.Text = "LUCKY BOX";
                    break;
                case CraftingBoxTypes.Black:
                    BoxTypeClosed_Black();
                    _titleTxt.TextRenderer.Text = "BLACK BOX";
                    break;
                case CraftingBoxTypes.Elite:
                    BoxTypeClosed_Elite();
                    _titleTxt.TextRenderer.Text = "ELITE BOX";
                    break;
                case CraftingBoxTypes.Memorial:
                    BoxTypeClosed_Memorial();
                    _titleTxt.TextRenderer.Text = "TOPPINGS BOX";
                    break;
                case CraftingBoxTypes.Crave:
                    BoxTypeClosed_Crave();
                    _titleTxt.TextRenderer.Text = "CRAVE BOX";
                    break;
                default:
                    BoxTypeClosed_Large();
                    _titleTxt.TextRenderer.Text = "BASIC BOX";
                    break;
            }
        }

        /// <summary>
        /// Sends hide to the root animation node.
        /// </summary>
        public void CraftingItems_Hide()
        {
            _craftingItems.StateMachine.SendEvent("hide");
        }

        /// <summary>
        /// Fire-and-forget form of the explosion; it sends the event synchronously and gives the
        /// caller nothing to await.
        /// </summary>
        public void CraftingItems_BoxExplosion()
        {
            _craftingItems.StateMachine.SendEvent("boxExplosion");
        }

        /// <summary>
        /// Switches the box-state node to closed; SetBoxType calls this before choosing a closed
        /// look.
        /// </summary>
        public void BoxState_Closed()
        {
            _boxState.StateMachine.SendEvent("closed");
        }

        /// <summary>
        /// Switches the box-state node to open; nothing in this class calls it, so the caller
        /// decides when the box opens.
        /// </summary>
        public void BoxState_Open()
        {
            _boxState.StateMachine.SendEvent("open");
        }

        /// <summary>
        /// Each BoxTypeClosed_ method sends one variant event to the closed-box node. SetBoxType
        /// uses every variant except "small", which is reachable only by calling this method
        /// directly.
        /// </summary>
        public void BoxTypeClosed_Small()
        {
            _boxTypeClosed.StateMachine.SendEvent("small");
        }

        public void BoxTypeClosed_Large()
        {
            _boxTypeClosed.StateMachine.SendEvent("large");
        }

        public void BoxTypeClosed_Chunky()
        {
            _boxTypeClosed.StateMachine.SendEvent("chunky");
        }

        public void BoxTypeClosed_Jumbo()
        {
            _boxTypeClosed.StateMachine.SendEvent("jumbo");
        }

        public void BoxTypeClosed_Supreme()
        {
            _boxTypeClosed.StateMachine.SendEvent("supreme");
        }

        public void BoxTypeClosed_Ultimate()
        {
            _boxTypeClosed.StateMachine.SendEvent("ultimate");
        }

        public void BoxTypeClosed_Luxe()
        {
            _boxTypeClosed.StateMachine.SendEvent("luxe");
        }

        public void BoxTypeClosed_Deluxe()
        {
            _boxTypeClosed.StateMachine.SendEvent("deluxe");
        }

        public void BoxTypeClosed_Special()
        {
            _boxTypeClosed.StateMachine.SendEvent("special");
        }

        public void BoxTypeClosed_SpecialXL()
        {
            _boxTypeClosed.StateMachine.SendEvent("specialXL");
        }

        public void BoxTypeClosed_Christmas()
        {
            _boxTypeClosed.StateMachine.SendEvent("christmas");
        }

        public void BoxTypeClosed_Black()
        {
            _boxTypeClosed.StateMachine.SendEvent("black");
        }

        public void BoxTypeClosed_Sweet()
        {
            _boxTypeClosed.StateMachine.SendEvent("sweet");
        }

        public void BoxTypeClosed_Elite()
        {
            _boxTypeClosed.StateMachine.SendEvent("elite");
        }

        public void BoxTypeClosed_Memorial()
        {
            _boxTypeClosed.StateMachine.SendEvent("memorial");
        }

        public void BoxTypeClosed_Crave()
        {
            _boxTypeClosed.StateMachine.SendEvent("crave");
        }

        /// <summary>
        /// Each BoxTypeOpen_ method sends the same event names as the closed set, but to the
        /// open-box node. Nothing in this class calls them, so keeping the open look consistent
        /// with the closed one is up to the caller.
        /// </summary>
        public void BoxTypeOpen_Small()
        {
            _boxTypeOpen.StateMachine.SendEvent("small");
        }

        public void BoxTypeOpen_Large()
        {
            _boxTypeOpen.StateMachine.SendEvent("large");
        }

        public void BoxTypeOpen_Chunky()
        {
            _boxTypeOpen.StateMachine.SendEvent("chunky");
        }

        public void BoxTypeOpen_Jumbo()
        {
            _boxTypeOpen.StateMachine.SendEvent("jumbo");
        }

        public void BoxTypeOpen_Supreme()
        {
            _boxTypeOpen.StateMachine.SendEvent("supreme");
        }

        public void BoxTypeOpen_Ultimate()
        {
            _boxTypeOpen.StateMachine.SendEvent("ultimate");
        }

        public void BoxTypeOpen_Luxe()
        {
            _boxTypeOpen.StateMachine.SendEvent("luxe");
        }

        public void BoxTypeOpen_Deluxe()
        {
            _boxTypeOpen.StateMachine.SendEvent("deluxe");
        }

        public void BoxTypeOpen_Special()
        {
            _boxTypeOpen.StateMachine.SendEvent("special");
        }

        public void BoxTypeOpen_SpecialXL()
        {
            _boxTypeOpen.StateMachine.SendEvent("specialXL");
        }

        public void BoxTypeOpen_Christmas()
        {
            _boxTypeOpen.StateMachine.SendEvent("christmas");
        }

        public void BoxTypeOpen_Black()
        {
            _boxTypeOpen.StateMachine.SendEvent("black");
        }

        public void BoxTypeOpen_Sweet()
        {
            _boxTypeOpen.StateMachine.SendEvent("sweet");
        }

        public void BoxTypeOpen_Elite()
        {
            _boxTypeOpen.StateMachine.SendEvent("elite");
        }

        public void BoxTypeOpen_Memorial()
        {
            _boxTypeOpen.StateMachine.SendEvent("memorial");
        }

        public void BoxTypeOpen_Crave()
        {
            _boxTypeOpen.StateMachine.SendEvent("crave");
        }

        #region ISceneLink Implementation

        /// <summary>
        /// Each lookup searches inside a node found by an earlier line, so the order must stay
        /// parent-first. For example, _titleTxt needs _title_bar, which needs _craftingItems. The
        /// base implementation runs only after all fields are assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            _craftingItems = _sceneObject.FindById<ControlNode>(/*name*/"craftingItems");
            _item_big = _craftingItems.FindById<ColorCorrectionNode>(/*name*/"item_big");
            _title_bar = _craftingItems.FindById<RenderStatesNode>(/*name*/"title_bar");
            _from_txt = _craftingItems.FindById<RenderStatesNode>(/*name*/"from_txt");
            _boxState = _craftingItems.FindById<ControlNode>(/*name*/"boxState");
            _titleTxt = _title_bar.FindById<BitmapTextNode>(/*name*/"titleTxt");
            _underTxt = _from_txt.FindById<BitmapTextNode>(/*name*/"underTxt");
            _boxTypeClosed = _boxState.FindById<ControlNode>(/*name*/"boxTypeClosed");
            _boxTypeOpen = _boxState.FindById<ControlNode>(/*name*/"boxTypeOpen");
            base.InitializeComponents();
        }

        #endregion
    }
#pragma warning restore 1591
}
