/*
 * Binds a scene resource to a popup where the player picks one of three difficulties.
 * InitializeComponents looks up every node by id, starting at the "popup" root, and then calls the
 * base. OnInitialize then uses those fields: it wires each mode button to Close with its matching
 * difficulty and fills two dictionaries, keyed by difficulty, with the reward prize-line layouts.
 * Because it reads those fields, OnInitialize must run after the lookups. Other code gets the
 * holder nodes through the getters, and the Show, Hide and Up methods drive node state machines by
 * event name.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.Model.ReelTravelers;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.ReelTravelers.Difficulty
{
    /// <summary>
    /// Ties this control to its scene file, whose node ids must match the strings passed to
    /// FindById in InitializeComponents.
    /// </summary>
    [SceneResource("ReelTravelers/DifficultyPopup/scene.object")]
    //Layout are for view only
    public class ReelTravelersDifficultyPopupPopupUiControl : PopupV3Layout<ReelTravelersDifficultyType>
    {
        /// <summary>
        /// These strings must match the event names that the state machines of the popup and button
        /// nodes respond to in the scene.
        /// </summary>
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
        }

        /// <summary>
        /// Root of the popup: the other lookups search under it, under a mode button, or under a
        /// reward node.
        /// </summary>
        protected ControlNode _popup;
        protected RenderStatesNode _bgHolder;
        protected RenderStatesNode _bottomTextHolder;
        protected RenderStatesNode _hardLogoBackHolder;
        protected ContainerNode _hardBgHolder;
        protected ButtonNode _hardModeBtn;
        protected RenderStatesNode _hardReward;
        protected RenderStatesNode _hardLogoFrontHolder;
        protected RenderStatesNode _mediumLogoBackHolder;
        protected ContainerNode _mediumBgHolder;
        protected ButtonNode _mediumModeBtn;
        protected RenderStatesNode _mediumReward;
        protected RenderStatesNode _mediumLogoFrontHolder;
        protected RenderStatesNode _easyLogoBackHolder;
        protected ContainerNode _easyBgHolder;
        protected ButtonNode _easyModeBtn;
        protected RenderStatesNode _easyReward;
        protected RenderStatesNode _easyLogoFrontHolder;
        protected RenderStatesNode _topTextHolder;
        protected ContainerNode _headerHolder;
        protected ContainerNode _titleHolder;
        /// <summary>
        /// These are stored as ColorCorrectionNode but exposed as ContainerNode, which compiles
        /// only because the former is a ContainerNode.
        /// </summary>
        protected ColorCorrectionNode _hardCtaHolder;
        protected ColorCorrectionNode _mediumCtaHolder;
        protected ColorCorrectionNode _easyCtaHolder;
        /// <summary>
        /// Each difficulty has two prize layouts under its reward node: a full line and a
        /// coins-only line, held in the OnlyCoins fields below.
        /// </summary>
        protected LinearLayoutGroupNode _hardRewardprizeLine;
        protected LinearLayoutGroupNode _mediumRewardprizeLine;
        protected LinearLayoutGroupNode _easyRewardprizeLine;
        protected LinearLayoutGroupNode _hardRewardprizeLineOnlyCoins;
        protected LinearLayoutGroupNode _mediumRewardprizeLineOnlyCoins;
        protected LinearLayoutGroupNode _easyRewardprizeLineOnlyCoins;

        /// <summary>
        /// Each getter returns the looked-up node as a plain ContainerNode, so other code can fill
        /// it without seeing its concrete type.
        /// </summary>
        public ContainerNode BackgroundHolder
        {
            get { return _bgHolder; }
        } //V3 style
        public ContainerNode EasyButtonHolder
        {
            get { return _easyCtaHolder; }
        } //V3 style
        public ContainerNode MediumButtonHolder
        {
            get { return _mediumCtaHolder; }
        } //V3 style
        public ContainerNode HardButtonHolder
        {
            get { return _hardCtaHolder; }
        } //V3 style
        public ContainerNode HeaderHolder
        {
            get { return _headerHolder; }
        } //V3 style
        public ContainerNode TitleHolder
        {
            get { return _titleHolder; }
        } //V3 style
        public ContainerNode EasyLogoBackHolder
        {
            get { return _easyLogoBackHolder; }
        } //V3 style
        public ContainerNode EasyLogoFrontHolder
        {
            get { return _easyLogoFrontHolder; }
        } //V3 style
        public ContainerNode MediumLogoBackHolder
        {
            get { return _mediumLogoBackHolder; }
        } //V3 style
        public ContainerNode MediumLogoFrontHolder
        {
            get { return _mediumLogoFrontHolder; }
        } //V3 style
        public ContainerNode HardLogoBackHolder
        {
            get { return _hardLogoBackHolder; }
        } //V3 style
        public ContainerNode HardLogoFrontHolder
        {
            get { return _hardLogoFrontHolder; }
        } //V3 style
        public ContainerNode RewardEasyBgHolder
        {
            get { return _easyBgHolder; }
        } //V3 style
        public ContainerNode RewardMediumBgHolder
        {
            get { return _mediumBgHolder; }
        } //V3 style
        public ContainerNode RewardHardBgHolder
        {
            get { return _hardBgHolder; }
        } //V3 style
        public ContainerNode TopTextHolder
        {
            get { return _topTextHolder; }
        } //V3 style
        public ContainerNode BottomTextHolder
        {
            get { return _bottomTextHolder; }
        } //V3 style
        /// <summary>
        /// Both maps are empty until OnInitialize runs. Dictionary.Add throws on a duplicate key,
        /// so a second OnInitialize on the same instance would fail.
        /// </summary>
        public Dictionary<ReelTravelersDifficultyType, LinearLayoutGroupNode> RewardPrizeLines = new Dictionary<ReelTravelersDifficultyType, LinearLayoutGroupNode>();
        public Dictionary<ReelTravelersDifficultyType, LinearLayoutGroupNode> BigRewardPrizeHolder = new Dictionary<ReelTravelersDifficultyType, LinearLayoutGroupNode>();

        /// <summary>
        /// The constructor only forwards the node to the base. Fields stay null until
        /// InitializeComponents runs.
        /// </summary>
        public ReelTravelersDifficultyPopupPopupUiControl(ContainerNode node) : base(node) { }

        protected override void OnInitialize()
        {
            // The base runs first, before the buttons and maps are set up here.
            base.OnInitialize();

            // Each click closes the popup with the difficulty of its button, so Close receives the
            // ReelTravelersDifficultyType that is the popup's result type. The handlers are added
            // with += and are not removed in this class.
            _easyModeBtn.Clicked += () => Close(ReelTravelersDifficultyType.Easy);
            _mediumModeBtn.Clicked += () => Close(ReelTravelersDifficultyType.Medium);
            _hardModeBtn.Clicked += () => Close(ReelTravelersDifficultyType.Hard);

            // Example: RewardPrizeLines[ReelTravelersDifficultyType.Hard] returns the "prizeLine"
            // node found under "hardReward".
            RewardPrizeLines.Add(ReelTravelersDifficultyType.Easy, _easyRewardprizeLine);
            RewardPrizeLines.Add(ReelTravelersDifficultyType.Medium, _mediumRewardprizeLine);
            RewardPrizeLines.Add(ReelTravelersDifficultyType.Hard, _hardRewardprizeLine);

            // Same keys as above, but mapped to the coins-only layouts.
            BigRewardPrizeHolder.Add(ReelTravelersDifficultyType.Easy, _easyRewardprizeLineOnlyCoins);
            BigRewardPrizeHolder.Add(ReelTravelersDifficultyType.Medium, _mediumRewardprizeLineOnlyCoins);
            BigRewardPrizeHolder.Add(ReelTravelersDifficultyType.Hard, _hardRewardprizeLineOnlyCoins);
        }
        /// <summary>
        /// Returns true every time and never calls Close, so a back press makes no difficulty
        /// choice through this class.
        /// </summary>
        public override bool OnNavigateBack()
        {
            return true;
        }

        /// <summary>
        /// Sends "show" to the state machine of the popup root, not to any child node.
        /// </summary>
        public void Popup_Show()
        {
            _popup.StateMachine.SendEvent(States.Show);
        }

        public void Popup_Hide()
        {
            _popup.StateMachine.SendEvent(States.Hide);
        }

        /// <summary>
        /// Each Up method targets only its own button's state machine. The three methods differ
        /// only in which button they use.
        /// </summary>
        public void HardModeBtn_Up()
        {
            _hardModeBtn.StateMachine.SendEvent(States.Up);
        }

        public void MediumModeBtn_Up()
        {
            _mediumModeBtn.StateMachine.SendEvent(States.Up);
        }

        public void EasyModeBtn_Up()
        {
            _easyModeBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// The order of the lookups matters. The popup comes first because most nodes are searched
        /// under it. The buttons come before their CTA holders, and the reward nodes come before
        /// their prize lines.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _bgHolder = _popup.FindById<RenderStatesNode>("bgHolder");
            _bottomTextHolder = _popup.FindById<RenderStatesNode>("bottomTextHolder");
            _hardLogoBackHolder = _popup.FindById<RenderStatesNode>("hardLogoBackHolder");
            _hardBgHolder = _popup.FindById<ContainerNode>("hardBgHolder");
            _hardModeBtn = _popup.FindById<ButtonNode>("hardModeBtn");
            _hardReward = _popup.FindById<RenderStatesNode>("hardReward");
            _hardLogoFrontHolder = _popup.FindById<RenderStatesNode>("hardLogoFrontHolder");
            _mediumLogoBackHolder = _popup.FindById<RenderStatesNode>("mediumLogoBackHolder");
            _mediumBgHolder = _popup.FindById<ContainerNode>("mediumBgHolder");
            _mediumModeBtn = _popup.FindById<ButtonNode>("mediumModeBtn");
            _mediumReward = _popup.FindById<RenderStatesNode>("mediumReward");
            _mediumLogoFrontHolder = _popup.FindById<RenderStatesNode>("mediumLogoFrontHolder");
            _easyLogoBackHolder = _popup.FindById<RenderStatesNode>("easyLogoBackHolder");
            _easyBgHolder = _popup.FindById<ContainerNode>("easyBgHolder");
            _easyModeBtn = _popup.FindById<ButtonNode>("easyModeBtn");
            _easyReward = _popup.FindById<RenderStatesNode>("easyReward");
            _easyLogoFrontHolder = _popup.FindById<RenderStatesNode>("easyLogoFrontHolder");
            _topTextHolder = _popup.FindById<RenderStatesNode>("topTextHolder");
            _headerHolder = _popup.FindById<ContainerNode>("headerHolder");
            _titleHolder = _popup.FindById<ContainerNode>("titleHolder");
            // Each CTA holder is searched inside its own button rather than under the popup root.
            _hardCtaHolder = _hardModeBtn.FindById<ColorCorrectionNode>("hardCtaHolder");
            _mediumCtaHolder = _mediumModeBtn.FindById<ColorCorrectionNode>("mediumCtaHolder");
            _easyCtaHolder = _easyModeBtn.FindById<ColorCorrectionNode>("easyCtaHolder");
            // The ids "prizeLine" and "prizeLineOnlyCoins" repeat across the three reward nodes.
            // Each lookup is scoped to one reward node, which keeps the results apart.
            _hardRewardprizeLine = _hardReward.FindById<LinearLayoutGroupNode>("prizeLine");
            _mediumRewardprizeLine = _mediumReward.FindById<LinearLayoutGroupNode>("prizeLine");
            _easyRewardprizeLine = _easyReward.FindById<LinearLayoutGroupNode>("prizeLine");
            _hardRewardprizeLineOnlyCoins = _hardReward.FindById<LinearLayoutGroupNode>("prizeLineOnlyCoins");
            _mediumRewardprizeLineOnlyCoins = _mediumReward.FindById<LinearLayoutGroupNode>("prizeLineOnlyCoins");
            _easyRewardprizeLineOnlyCoins = _easyReward.FindById<LinearLayoutGroupNode>("prizeLineOnlyCoins");


            // The base is called only after all fields here are assigned.
            base.InitializeComponents();
        }
    }
}
