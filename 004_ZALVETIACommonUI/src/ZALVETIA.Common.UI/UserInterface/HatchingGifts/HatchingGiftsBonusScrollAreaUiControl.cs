/*
 * Drives the hatching-gifts scroll area by sending named events to seven state machines in its
 * scene tree, plus the tooltip button's machine. InitializeComponents resolves every node once,
 * walking down from the scrollStates root. Each public method then forwards one constant from
 * States to one node's StateMachine. The class keeps no state of its own; the visual state lives
 * in the scene's machines, so callers choose the order of events and nothing here checks it.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.HatchingGifts
{
    [SceneResource("HatchingGifts/ScrollCenter/bonusScrollArea.object")]
    public class HatchingGiftsBonusScrollAreaUiControl : UiControl
    {
        /// <summary>
        /// These are the event names sent to the machines below. Several of them, such as Empty,
        /// Intro, Static and Outro, go to more than one machine, so a string only has meaning
        /// together with the node that receives it.
        /// </summary>
        public static class States
        {
            public const string IntroScroll = "introScroll";
            public const string StaticScroll = "staticScroll";
            public const string OutroScroll = "outroScroll";
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string HideArt = "hideArt";
            public const string ShowArt = "showArt";
            public const string IdleSlow = "idleSlow";
            public const string IdleFast = "idleFast";
            public const string Up = "up";
            public const string Hide = "hide";
        }

        /// <summary>
        /// InitializeComponents fills these node handles. bonusBase, scrollHolder and hatchingTime
        /// lie under scrollStates, and hideArtBonus, showArtAnim and fxHatchedScroll lie under
        /// scrollHolder. They stay null until then, so any event method called earlier throws a
        /// NullReferenceException.
        /// </summary>
        protected ControlNode _scrollStates;
        protected ControlNode _bonusBaseStates;
        protected ControlNode _scrollHolderStates;
        protected ControlNode _hatchingTimeStates;
        protected ControlNode _hideArtBonusStates;
        protected ControlNode _showArtAnimStates;
        protected ControlNode _fxHatchedScrollStates;
        protected BitmapTextNode _timerText;
        protected ButtonNode _btnPotentialRewardsTooltip;
        protected ContainerNode _artScrollHolder;

        public HatchingGiftsBonusScrollAreaUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// The ScrollStates methods address the outermost machine. The nested machines get their
        /// events only through their own methods below.
        /// </summary>
        public void ScrollStates_IntroScroll()
        {
            _scrollStates.StateMachine.SendEvent(States.IntroScroll);
        }

        public void ScrollStates_StaticScroll()
        {
            _scrollStates.StateMachine.SendEvent(States.StaticScroll);
        }

        public void ScrollStates_OutroScroll()
        {
            _scrollStates.StateMachine.SendEvent(States.OutroScroll);
        }

        public void ScrollStates_Empty()
        {
            _scrollStates.StateMachine.SendEvent(States.Empty);
        }

        public void BonusBaseStates_Empty()
        {
            _bonusBaseStates.StateMachine.SendEvent(States.Empty);
        }

        public void BonusBaseStates_Intro()
        {
            _bonusBaseStates.StateMachine.SendEvent(States.Intro);
        }

        public void BonusBaseStates_Static()
        {
            _bonusBaseStates.StateMachine.SendEvent(States.Static);
        }

        public void BonusBaseStates_Outro()
        {
            _bonusBaseStates.StateMachine.SendEvent(States.Outro);
        }

        /// <summary>
        /// ScrollHolderStates offers only HideArt and ShowArt. The bonus-art and show-art
        /// animations nested under it have separate machines with their own methods.
        /// </summary>
        public void ScrollHolderStates_HideArt()
        {
            _scrollHolderStates.StateMachine.SendEvent(States.HideArt);
        }

        public void ScrollHolderStates_ShowArt()
        {
            _scrollHolderStates.StateMachine.SendEvent(States.ShowArt);
        }

        public void HideArtBonusStates_Empty()
        {
            _hideArtBonusStates.StateMachine.SendEvent(States.Empty);
        }

        public void HideArtBonusStates_Intro()
        {
            _hideArtBonusStates.StateMachine.SendEvent(States.Intro);
        }

        public void HideArtBonusStates_Static()
        {
            _hideArtBonusStates.StateMachine.SendEvent(States.Static);
        }

        public void HideArtBonusStates_Outro()
        {
            _hideArtBonusStates.StateMachine.SendEvent(States.Outro);
        }

        public void ShowArtAnimStates_Empty()
        {
            _showArtAnimStates.StateMachine.SendEvent(States.Empty);
        }

        public void ShowArtAnimStates_Intro()
        {
            _showArtAnimStates.StateMachine.SendEvent(States.Intro);
        }

        /// <summary>
        /// Only the show-art machine receives IdleSlow and IdleFast; no other method here uses
        /// them.
        /// </summary>
        public void ShowArtAnimStates_IdleSlow()
        {
            _showArtAnimStates.StateMachine.SendEvent(States.IdleSlow);
        }

        public void ShowArtAnimStates_IdleFast()
        {
            _showArtAnimStates.StateMachine.SendEvent(States.IdleFast);
        }

        public void ShowArtAnimStates_Outro()
        {
            _showArtAnimStates.StateMachine.SendEvent(States.Outro);
        }

        public void ShowArtAnimStates_Static()
        {
            _showArtAnimStates.StateMachine.SendEvent(States.Static);
        }

        /// <summary>
        /// The tooltip button sits under showArtAnimStates, so it is found through that node rather
        /// than the scene root.
        /// </summary>
        public void BtnPotentialRewardsTooltip_Up()
        {
            _btnPotentialRewardsTooltip.StateMachine.SendEvent(States.Up);
        }

        public void FxHatchedScrollStates_Hide()
        {
            _fxHatchedScrollStates.StateMachine.SendEvent(States.Hide);
        }

        public void FxHatchedScrollStates_Intro()
        {
            _fxHatchedScrollStates.StateMachine.SendEvent(States.Intro);
        }

        public void HatchingTimeStates_Empty()
        {
            _hatchingTimeStates.StateMachine.SendEvent(States.Empty);
        }

        public void HatchingTimeStates_Intro()
        {
            _hatchingTimeStates.StateMachine.SendEvent(States.Intro);
        }

        public void HatchingTimeStates_Static()
        {
            _hatchingTimeStates.StateMachine.SendEvent(States.Static);
        }

        public void HatchingTimeStates_Outro()
        {
            _hatchingTimeStates.StateMachine.SendEvent(States.Outro);
        }

        /// <summary>
        /// Lookups go top-down: each child is searched inside a node assigned on an earlier line.
        /// Moving a line above its parent's lookup would search from a null field and throw.
        /// base.InitializeComponents runs only after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _scrollStates = _sceneObject.FindById<ControlNode>("scrollStates");
            _bonusBaseStates = _scrollStates.FindById<ControlNode>("bonusBaseStates");
            _scrollHolderStates = _scrollStates.FindById<ControlNode>("scrollHolderStates");
            _hatchingTimeStates = _scrollStates.FindById<ControlNode>("hatchingTimeStates");
            _hideArtBonusStates = _scrollHolderStates.FindById<ControlNode>("hideArtBonusStates");
            _showArtAnimStates = _scrollHolderStates.FindById<ControlNode>("showArtAnimStates");
            _fxHatchedScrollStates = _scrollHolderStates.FindById<ControlNode>("fxHatchedScrollStates");
            // _timerText and _artScrollHolder have no methods in this class and are reachable only
            // as protected fields.
            _timerText = _hatchingTimeStates.FindById<BitmapTextNode>("timerText");
            _btnPotentialRewardsTooltip = _showArtAnimStates.FindById<ButtonNode>("btnPotentialRewardsTooltip");
            _artScrollHolder = _showArtAnimStates.FindById<ContainerNode>("artScrollHolder");
            base.InitializeComponents();
        }
    }
}
