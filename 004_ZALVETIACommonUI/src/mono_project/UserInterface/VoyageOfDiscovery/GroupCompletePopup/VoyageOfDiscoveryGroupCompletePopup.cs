/*
 * Binds the nodes of a loaded popup scene to typed fields and exposes them to the shared
 * group-complete popup base through property overrides. InitializeComponents looks up every node
 * by id and then lets the base initialize. After that, the public methods write title-cased group
 * names into two text nodes or send named events to the state machines of the content, hero,
 * button and coin-blast nodes. Hero-state upgrading completes at once without sending any event.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Album.GroupCompletePopup;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.VoyageOfDiscovery.GroupCompletePopup
{
    /// <summary>
    /// The attribute names the scene object to load and the Loaded async state; the constructor
    /// only passes the container node to the base.
    /// </summary>
    [DynamicSceneResource("{VoyageOfDiscovery}/CompletedGroupPopup/scene.object", AsyncStates.Loaded)]
    public class VoyageOfDiscoveryGroupCompletePopup : GroupCompletePopupBase
    {
        #region Protected Field

        /// <summary>
        /// Every field stays null until InitializeComponents assigns it, so the event methods and
        /// property overrides below need that call to have run first.
        /// </summary>
        protected Monosyne.Scene.V3.ControlNode _content;
        protected Monosyne.Scene.V3.RenderStatesNode _scroll_mc;
        protected Monosyne.Scene.V3.ControlNode _heroStates;
        protected Monosyne.Scene.V3.RenderStatesNode _ship;
        protected Monosyne.Scene.V3.Widgets.ButtonNode _collectPrizeBtn;
        protected Monosyne.Scene.V3.BitmapTextNode _prize;
        protected Monosyne.Scene.V3.RenderStatesNode _nameOfGodContainer;
        protected Monosyne.Scene.V3.ContainerNode _setImageHolder;
        protected Monosyne.Scene.V3.MultilineBitmapTextNode _setNameTxt;
        protected Monosyne.Scene.V3.BitmapTextNode _setQuantityTxt;
        protected Monosyne.Scene.V3.MultilineBitmapTextNode _setProgressTxt;
        protected Monosyne.Scene.V3.RenderStatesNode _fx;
        protected Monosyne.Scene.V3.ControlNode _coinBlast;
        
        protected IReadOnlyCollection<Monosyne.Scene.V3.SpriteNode> _contentbitd_one;
        protected IReadOnlyCollection<Monosyne.Scene.V3.SpriteNode> _contentbitd_two;
        protected IReadOnlyCollection<Monosyne.Scene.V3.VideoSpriteNode> _contentsparkles_1;
        protected Monosyne.Scene.V3.ContainerNode _shipship;
        protected Monosyne.Scene.V3.ContainerNode _waves;

        protected Monosyne.Scene.V3.BitmapTextNode _setName;

        #endregion    
        
        #region Abstract & Virtual members
        
        /// <summary>
        /// These overrides hand the base class the nodes found by id; each one returns its field,
        /// so it returns null before InitializeComponents.
        /// </summary>
        public override ContainerNode SetImageHolder => _setImageHolder;
        protected override ControlNode CoinBlast => _coinBlast;
        protected override ControlNode Content => _content;
        protected override BitmapTextNode Prize => _prize;
        protected override MultilineBitmapTextNode SetProgressText => _setProgressTxt;
        protected override ButtonNode CollectPrizeButton => _collectPrizeBtn;
        /// <summary>
        /// The base gets its animation and hide state names from here; they are the same strings
        /// that CoinBlast_Anim and Content_Hide send.
        /// </summary>
        protected override string AnimState => States.Anim;
        protected override string HideState => States.Hide;
        
        #endregion
        
        #region ctor

        public VoyageOfDiscoveryGroupCompletePopup(ContainerNode node) : base(node)
        {
        }

        #endregion
        
        #region Public methods

        /// <summary>
        /// Title-cases the name into the text inside the name container; SetGroupNameUnderImage
        /// writes the same form into the multiline node found directly under content.
        /// </summary>
        public override void SetGroupName(string groupName)
        {
            _setName.TextRenderer.Text = StringUtils.ToTitleCase(groupName);
        }

        public override void SetGroupNameUnderImage(string groupName)
        {
            _setNameTxt.TextRenderer.Text = StringUtils.ToTitleCase(groupName);
        }

        /// <summary>
        /// Finishes at once: no state event is sent, and neither the count nor the cancellation
        /// token is read.
        /// </summary>
        public override Task UpgradeHeroStateAsync(int remainingGroupsCount, CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Each of these methods sends one fixed name from States to the state machine of the node
        /// named in its prefix.
        /// </summary>
        public void Content_Show() => _content.StateMachine.SendEvent(States.Show);

        public void Content_Hide() => _content.StateMachine.SendEvent(States.Hide);

        public void HeroStates_ScrollIdle() => _heroStates.StateMachine.SendEvent(States.ScrollIdle);

        public void HeroStates_ScrollClose() => _heroStates.StateMachine.SendEvent(States.ScrollClose);

        public void HeroStates_TransitionAnim() => _heroStates.StateMachine.SendEvent(States.TransitionAnim);

        public void HeroStates_Idle() => _heroStates.StateMachine.SendEvent(States.Idle);

        public void HeroStates_Idle1() => _heroStates.StateMachine.SendEvent(States.Idle1);

        public void HeroStates_OpenScroll() => _heroStates.StateMachine.SendEvent(States.OpenScroll);

        public void CollectPrizeBtn_NoSoundHover() => _collectPrizeBtn.StateMachine.SendEvent(States.NoSoundHover);

        public void CollectPrizeBtn_YesSoundHover() => _collectPrizeBtn.StateMachine.SendEvent(States.YesSoundHover);

        public void CollectPrizeBtn_Up() => _collectPrizeBtn.StateMachine.SendEvent(States.Up);

        public void CoinBlast_Default() => _coinBlast.StateMachine.SendEvent(States.Default);

        public void CoinBlast_Anim() => _coinBlast.StateMachine.SendEvent(States.Anim);

        #endregion
        
        
        #region Components Initialization

    
        /// <summary>
        /// Lookup order matters: _ship and _nameOfGodContainer are found first because the last
        /// three searches run inside them rather than inside content. The base initialization runs
        /// only after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _content = _sceneObject.FindById<ControlNode>("content");
            _scroll_mc = _content.FindById<RenderStatesNode>("scroll_mc");
            _heroStates = _content.FindById<ControlNode>("heroStates");
            _ship = _content.FindById<RenderStatesNode>("ship");
            _collectPrizeBtn = _content.FindById<ButtonNode>("collectPrizeBtn");
            _prize = _content.FindById<BitmapTextNode>("prize");
            _nameOfGodContainer = _content.FindById<RenderStatesNode>("nameOfGodContainer");
            _setImageHolder = _content.FindById<ContainerNode>("setImageHolder");
            _setNameTxt = _content.FindById<MultilineBitmapTextNode>("setNameTxt");
            _setQuantityTxt = _content.FindById<BitmapTextNode>("setQuantityTxt");
            _setProgressTxt = _content.FindById<MultilineBitmapTextNode>("setProgressTxt");
            _fx = _content.FindById<RenderStatesNode>("fx");
            _coinBlast = _content.FindById<ControlNode>("coinBlast");
            // These three ids can match several nodes, so all matches are kept as read-only
            // collections.
            _contentbitd_one = _content.FindAllById<SpriteNode>("bitd_one");
            _contentbitd_two = _content.FindAllById<SpriteNode>("bitd_two");
            _contentsparkles_1 = _content.FindAllById<VideoSpriteNode>("sparkles_1");
            _shipship = _ship.FindById<ContainerNode>("ship");
            _waves = _ship.FindById<ContainerNode>("waves");
            _setName = _nameOfGodContainer.FindById<BitmapTextNode>("setName");
            base.InitializeComponents();
        }

        #endregion

        #region States Const Names

        /// <summary>
        /// Event names shared by the methods above and by AnimState and HideState; Hide and Anim
        /// each serve both a public method and an override.
        /// </summary>
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string ScrollIdle = "scroll_idle";
            public const string ScrollClose = "scroll_close";
            public const string TransitionAnim = "transition_anim";
            public const string Idle = "idle";
            public const string Idle1 = "idle1";
            public const string OpenScroll = "open_scroll";
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up = "up";
            public const string Default = "default";
            public const string Anim = "anim";
        }

        #endregion
    }
}
