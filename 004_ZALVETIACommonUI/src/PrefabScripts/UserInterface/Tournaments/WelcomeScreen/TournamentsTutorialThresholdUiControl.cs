/*
 * Wraps the score-threshold tutorial page. InitializeComponents finds the scene nodes under the
 * content node. SetAvatar puts the user's small avatar and name on the page, and SetThresholdInfo
 * writes the threshold and current score as comma-separated text. Holder properties expose
 * containers that the page factory fills with externally loaded images. Show and hide go through
 * string events on the content node's state machine.
 */
using Slots.Common.Scene.Resources;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System.Threading.Tasks;
using ZALVETIA.Common.Model;
using Monosyne.Fsm;
using Monosyne;

namespace ZALVETIA.Common.UI.UserInterface.Tournaments.WelcomeScreen
{
    [SceneResource("Tournaments/Popup/threshold.object")]
    public class TournamentsTutorialThresholdUiControl : TournamentsWelcomeScreenPageItem, ITournamentsThreshold
    {
        /// <summary>
        /// Event names for the content node's state machine; they must match events defined in the
        /// threshold scene resource.
        /// </summary>
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
        }

        /// <summary>
        /// Each holder property returns an inner container found under a matching render-state
        /// node, and the factory attaches one image to each.
        /// </summary>
        public ContainerNode IconTopHolder => _iconSPTHolder;

        public ContainerNode IconProgressHolder => _iconSPPHolder;

        public ContainerNode UserProgressBackgroundHolder => _stickyHolder;

        public ContainerNode TextField3Holder => _text3Holder;

        public ContainerNode TextField4Holder => _text4Holder;

        public ContainerNode ArrowImageHolder => _arrowBgHolder;

        public ContainerNode ArrowTextImageHolder => _textBgHolder;

        public ContainerNode FieldBackgrondHolder => _fieldBgHolder;

        protected ControlNode _content;
        protected RenderStatesNode _text4;
        protected RenderStatesNode _iconSPT;
        /// <summary>
        /// Text node that shows the score threshold; it is a different node from
        /// _scorePPHolderamountSPT, which shows the user's score.
        /// </summary>
        protected BitmapTextNode _amountSPT;
        protected RenderStatesNode _text3;
        protected RenderStatesNode _sticky;
        protected RenderStatesNode _fieldBg;
        protected RenderStatesNode _scorePPHolder;
        protected RenderStatesNode _iconSPP;
        protected ContainerNode _userIconHolder;
        protected BitmapTextNode _userName;
        protected RenderStatesNode _textArrow;
        protected RenderStatesNode _arrow;
        protected ContainerNode _text4Holder;
        protected ContainerNode _iconSPTHolder;
        protected ContainerNode _text3Holder;
        protected ContainerNode _stickyHolder;
        protected ContainerNode _fieldBgHolder;
        /// <summary>
        /// Found with the same "amountSPT" id as _amountSPT, but the search starts inside
        /// scorePPHolder rather than at content.
        /// </summary>
        protected BitmapTextNode _scorePPHolderamountSPT;
        protected ContainerNode _iconSPPHolder;
        protected ContainerNode _textBgHolder;
        protected ContainerNode _arrowBgHolder;

        /// <summary>
        /// Supplied through the constructor; it is used only in SetAvatar to place the avatar into
        /// _userIconHolder.
        /// </summary>
        private readonly IUserAvatarProvider _userAvatarProvider;

        public TournamentsTutorialThresholdUiControl(ContainerNode node, IUserAvatarProvider userAvatarProvider) : base(node)
        {
            _userAvatarProvider = userAvatarProvider;
        }

        public override Task ShowAnimationAsync()
        {
            return _content.PostStateMachineEventAsync(States.Show);
        }

        public override Task HideAnimationAsync()
        {
            return _content.PostStateMachineEventAsync(States.Hide);
        }

        /// <summary>
        /// The avatar provider receives the holder node together with both ids and adds the avatar
        /// itself. The name is written directly as bitmap text.
        /// </summary>
        public void SetAvatar(string avatarId, string userSnId, string userName)
        {
            _userAvatarProvider.AddSmallAvatar(_userIconHolder, avatarId, userSnId);
            _userName.TextRenderer.Text = userName;
        }

        /// <summary>
        /// The threshold goes to the content-level amount text and the user's score to the one
        /// inside scorePPHolder; swapping the arguments swaps what the two labels show.
        /// </summary>
        public void SetThresholdInfo(long score, long scoreThreshold)
        {
            _amountSPT.TextRenderer.Text = scoreThreshold.ToCommaSeparatedString();
            _scorePPHolderamountSPT.TextRenderer.Text = score.ToCommaSeparatedString();
        }

        public void ShowIntroAnimation()
        {
            Content_Show();
        }

        public void Content_Show() => _content.StateMachine.SendEvent(States.Show);

        public void Content_Hide() => _content.StateMachine.SendEvent(States.Hide);

        /// <summary>
        /// Parent nodes are found before their children, because each child lookup searches inside
        /// an earlier result. The base implementation runs after every field is assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            _content = _sceneObject.FindById<ControlNode>("content");
            _text4 = _content.FindById<RenderStatesNode>("text4");
            _iconSPT = _content.FindById<RenderStatesNode>("iconSPT");
            _amountSPT = _content.FindById<BitmapTextNode>("amountSPT");
            _text3 = _content.FindById<RenderStatesNode>("text3");
            _sticky = _content.FindById<RenderStatesNode>("sticky");
            _fieldBg = _content.FindById<RenderStatesNode>("fieldBg");
            _scorePPHolder = _content.FindById<RenderStatesNode>("scorePPHolder");
            _iconSPP = _content.FindById<RenderStatesNode>("iconSPP");
            _userIconHolder = _content.FindById<ContainerNode>("userIconHolder");
            _userName = _content.FindById<BitmapTextNode>("userName");
            _textArrow = _content.FindById<RenderStatesNode>("textArrow");
            _arrow = _content.FindById<RenderStatesNode>("arrow");
            _text4Holder = _text4.FindById<ContainerNode>("text4Holder");
            _iconSPTHolder = _iconSPT.FindById<ContainerNode>("iconSPTHolder");
            _text3Holder = _text3.FindById<ContainerNode>("text3Holder");
            _stickyHolder = _sticky.FindById<ContainerNode>("stickyHolder");
            _fieldBgHolder = _fieldBg.FindById<ContainerNode>("fieldBgHolder");
            _scorePPHolderamountSPT = _scorePPHolder.FindById<BitmapTextNode>("amountSPT");
            _iconSPPHolder = _iconSPP.FindById<ContainerNode>("iconSPPHolder");
            _textBgHolder = _textArrow.FindById<ContainerNode>("textBgHolder");
            _arrowBgHolder = _arrow.FindById<ContainerNode>("arrowBgHolder");
            base.InitializeComponents();
        }
    }
}
