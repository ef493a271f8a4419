/*
 * Drives the popup shown when a user joins a legion. InitializeComponents finds the popup control
 * node and its holders. OnInitialize then copies them into holder properties, some declared on
 * LegionsUserJoinedLegionPopupBase and some on this class. ShowAnimationsAsync chooses an
 * animation pair by whether the badge holder has content, plays show then hide on the popup state
 * machine, and closes the popup. SetLegionsName can be called at any point to fill the name text.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Legions2
{
    [SceneResource("Legions2/CongratsPopup/scene.object", AsyncStates.ContentConfig)]
    public class Legions2UserJoinedLegionPopup : LegionsUserJoinedLegionPopupBase
    {
        protected ControlNode   _popup;
        protected ContainerNode _topCornerDecorLeftHolder;
        protected ContainerNode _topCornerDecorRightHolder;
        protected ContainerNode _textHolder;
        protected ContainerNode _titleHolder;
        protected ContainerNode _bgForNameLegionHolder;
        protected BitmapTextNode _legionsName;
        protected ContainerNode _holderForGlow;
        protected ContainerNode _badgeHolder;

        /// <summary>
        /// Set only in OnInitialize; null before that call.
        /// </summary>
        public ContainerNode BadgeHolder { get; private set; }
        public ContainerNode BgForNameLegionHolder { get; private set; }
        public ContainerNode HolderForGlow { get; private set; }

        public Legions2UserJoinedLegionPopup(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Copies the looked-up fields into the holder properties. If InitializeComponents has not
        /// filled the fields yet, these properties receive null.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            RightCornerDecorHolder = _topCornerDecorRightHolder;
            LeftCornerDecorHolder = _topCornerDecorLeftHolder;
            TitleHolder = _titleHolder;
            TextHolder = _textHolder;
            BgForNameLegionHolder = _bgForNameLegionHolder;
            BadgeHolder = _badgeHolder;
            HolderForGlow = _holderForGlow;
        }

        /// <summary>
        /// Waits for each animation to finish before the next one starts. The badge variant is
        /// chosen purely by whether the badge holder has children.
        /// </summary>
        public override async Task ShowAnimationsAsync(CancellationToken cancellationToken)
        {
            // Example: an empty badge holder plays "show" then "hide". A holder with one child
            // plays "showWithBadge" then "hideWithBadge".
            if (_badgeHolder.Children.Count == 0)
            {
                await ShowDefaultStateAsync(cancellationToken);
            }
            else
            {
                await ShowBadgeStateAsync(cancellationToken);
            }
            // Reached only if both awaited steps finish without throwing. A cancelled or failing
            // animation skips Close.
            Close();
        }

        public void SetLegionsName(string name)
        {
            // A null name leaves the text that is already shown. An empty string is still applied.
            if (name == null)
            {
                return;
            }
            _legionsName.TextRenderer.Text = name;
        }

        /// <summary>
        /// Posts each event and awaits it, so "hide" is not sent until "show" has completed.
        /// </summary>
        private async Task ShowDefaultStateAsync(CancellationToken cancellationToken)
        {
            await Popup_Show_Async(cancellationToken);
            await Popup_Hide_Async(cancellationToken);
        }

        private async Task ShowBadgeStateAsync(CancellationToken cancellationToken)
        {
            await Popup_ShowWithBadge_Async(cancellationToken);
            await Popup_HideWithBadge_Async(cancellationToken);
        }


        public void Popup_Default() => _popup.StateMachine.SendEvent("default");
        public void Popup_Show() => _popup.StateMachine.SendEvent("show");
        public void Popup_Hide() => _popup.StateMachine.SendEvent("hide");
        public void Popup_ShowWithBadge() => _popup.StateMachine.SendEvent("showWithBadge");
        public void Popup_HideWithBadge() => _popup.StateMachine.SendEvent("hideWithBadge");
        public Task Popup_Show_Async(CancellationToken token = default) => _popup.PostStateMachineEventAsync("show", token);
        public Task Popup_Hide_Async(CancellationToken token = default) => _popup.PostStateMachineEventAsync("hide", token);
        public Task Popup_ShowWithBadge_Async(CancellationToken token = default) => _popup.PostStateMachineEventAsync("showWithBadge", token);
        public Task Popup_HideWithBadge_Async(CancellationToken token = default) => _popup.PostStateMachineEventAsync("hideWithBadge", token);

        protected override void InitializeComponents()
        {
            _popup                    = _sceneObject.FindById<ControlNode>("popup");
            // The corner decor holders are searched on the whole scene object, while the remaining
            // nodes are searched under the popup node.
            _topCornerDecorLeftHolder = _sceneObject.FindById<ContainerNode>("topCornerDecorLeftHolder");
            _topCornerDecorRightHolder= _sceneObject.FindById<ContainerNode>("topCornerDecorRightHolder");
            _textHolder               = _popup.FindById<ContainerNode>("textHolder");
            _titleHolder              = _popup.FindById<ContainerNode>("titleHolder");
            _bgForNameLegionHolder    = _popup.FindById<ContainerNode>("bgForNameLegionHolder");
            _legionsName              = _popup.FindById<BitmapTextNode>("legionsName");
            _holderForGlow            = _popup.FindById<ContainerNode>("holderForGlow");
            _badgeHolder              = _popup.FindById<ContainerNode>("badgeHolder");


            // The base call comes after every lookup, so the fields are set before base
            // initialization runs.
            base.InitializeComponents();
        }

        /// <summary>
        /// Holds the same event names that the Popup_ methods pass as literal strings.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string ShowWithBadge = "showWithBadge";
            public const string HideWithBadge = "hideWithBadge";
        }
    }
}
