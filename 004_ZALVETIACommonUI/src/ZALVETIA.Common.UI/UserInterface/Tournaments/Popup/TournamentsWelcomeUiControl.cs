/*
 * Shows the welcome page from the "welcome.object" scene inside the tutorial popup. It animates
 * through the "content" node's state machine in two ways. The Show and Hide overrides post events
 * and return awaitable tasks, while the Content_* helpers send the same events synchronously.
 * ShowRewards hands the reward data and the prize line layout to a formula builder, with the limit
 * set to four. The holder accessors let callers attach stroke, title and main-text images, and all
 * nodes are resolved in InitializeComponents before any of this is used.
 */
using ZALVETIA.Common.UI.UserInterface.Tournaments.WelcomeScreen;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.API.Model;
using Slots.Common.Models;
using Slots.Common.RewardsCommon;
using Slots.Common.RewardsCommon.FormulaBuilder;
using Slots.Common.RewardsCommon.SkuModel;
using Slots.Common.Scene.Resources;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Tournaments
{
    [SceneResource("Tournaments/Popup/welcome.object")]
    public class TournamentsWelcomeUiControl : TournamentsWelcomeScreenPageItem
    {
        /// <summary>
        /// Passed as the limit argument of BuildFormulaAsync in ShowRewards.
        /// </summary>
        private const int MaxRewardsAmount = 4;

        protected ControlNode _content;
        protected RenderStatesNode _stroke;
        protected LinearLayoutGroupNode _prizeLine;
        protected RenderStatesNode _title2;
        protected RenderStatesNode _title1;
        protected RenderStatesNode _welText;
        protected ContainerNode _strokeHolder;
        protected ContainerNode _title2Holder;
        protected ContainerNode _title1Holder;
        protected ContainerNode _welTextHolder;

        public static class States
        {
            public const string Show = "show";
            public const string Static = "static";
            public const string Hide = "hide";
        }

        /// <summary>
        /// The accessors return fields set in InitializeComponents. The titles cross over: the
        /// right title uses the title1 holder and the left title uses title2.
        /// </summary>
        public LinearLayoutGroupNode PrizeContainer => _prizeLine;

        public ContainerNode StrokeImageHolder => _strokeHolder;

        public ContainerNode MainTextHolder => _welTextHolder;

        public ContainerNode TitleRightImageHolder => _title1Holder;

        public ContainerNode TitleLeftImageHolder => _title2Holder;

        public TournamentsWelcomeUiControl(ContainerNode node)
            : base(node)
        { }

        /// <summary>
        /// Unlike Content_Show, this posts the event and returns a task. The popup returns the hide
        /// variant from page removal so that removal can follow the animation.
        /// </summary>
        public override Task ShowAnimationAsync()
        {
            return _content.PostStateMachineEventAsync(States.Show);
        }

        public override Task HideAnimationAsync()
        {
            return _content.PostStateMachineEventAsync(States.Hide);
        }

        /// <summary>
        /// Builds the reward formula into the prize line with yellow plus signs and returns the
        /// builder's task. A null formulaBuilder throws a NullReferenceException here, before any
        /// work starts.
        /// </summary>
        public Task ShowRewards(SkuRewards skuRewards, IRewardFormulaBuilder formulaBuilder)
        {
            return formulaBuilder.BuildFormulaAsync(skuRewards, _prizeLine, FormulaPlusColor.Yellow, MaxRewardsAmount);
        }

        public void ShowIntroAnimation()
        {
            Content_Show();
        }

        public void Content_Show()
        {
            _content.StateMachine.SendEvent(States.Show);
        }

        /// <summary>
        /// The "static" state is reached only through this helper; neither async override sends it.
        /// </summary>
        public void Content_Static()
        {
            _content.StateMachine.SendEvent(States.Static);
        }

        public void Content_Hide()
        {
            _content.StateMachine.SendEvent(States.Hide);
        }

        /// <summary>
        /// The content node is found first. The stroke and title nodes are found inside it, and
        /// then each holder inside its own node, because every lookup searches an already assigned
        /// parent. base.InitializeComponents runs after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _content = _sceneObject.FindById<ControlNode>("content");
            _stroke = _content.FindById<RenderStatesNode>("stroke");
            _prizeLine = _content.FindById<LinearLayoutGroupNode>("prizeLine");
            _title2 = _content.FindById<RenderStatesNode>("title2");
            _title1 = _content.FindById<RenderStatesNode>("title1");
            _welText = _content.FindById<RenderStatesNode>("welText");
            _strokeHolder = _stroke.FindById<ContainerNode>("strokeHolder");
            _title2Holder = _title2.FindById<ContainerNode>("title2Holder");
            _title1Holder = _title1.FindById<ContainerNode>("title1Holder");
            _welTextHolder = _welText.FindById<ContainerNode>("welTextHolder");

            base.InitializeComponents();
        }
    }
}
