/*
 * Shows one resource entry of the crafting side panel: a count text, an image holder, optional new
 * and special markers, and a rarity frame. SetData writes the count at once and stores the rarity,
 * new and special values. PlayIntroAnimationAsync and PlayOutroAnimationAsync read those stored
 * values later to decide which events to post, so SetData should come first. Each of the two
 * methods posts several events at once to two state machines, one for the resource parts and one
 * for the rarity. Each returns one task that finishes when every post has finished. The remaining
 * public methods each send one fixed event synchronously, for callers that set states directly.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Monosyne.Renderers;
using Monosyne.Fsm;
using Slots.Common.Screen;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.Crafting {
    [NotUniquePerMoment(25)]
    [SceneResource("Crafting/SidePanel/resourceItem.object")]
    public class CraftingSidePanelResourceUiControl : LayoutElementUiControl {
        /// <summary>
        /// The NewItem, Number, Image and Badge groups are sent to _resourceStates, and the three
        /// Rarity groups are sent to _resourceItemRarityStates.
        /// </summary>
        public static class States {
            public const string NewItemEmpty = "newItemEmpty";
            public const string NewItemIntro = "newItemIntro";
            public const string NewItemOutro = "newItemOutro";
            public const string NewItemStatic = "newItemStatic";

            public const string NumberEmpty = "numberEmpty";
            public const string NumberIntro = "numberIntro";
            public const string NumberOutro = "numberOutro";
            public const string NumberStatic = "numberStatic";

            public const string ImageEmpty = "imageEmpty";
            public const string ImageIntro = "imageIntro";
            public const string ImageOutro = "imageOutro";
            public const string ImageStatic = "imageStatic";

            public const string BadgeEmpty = "badgeEmpty";
            public const string BadgeIntro = "badgeIntro";
            public const string BadgeOutro = "badgeOutro";
            public const string BadgeStatic = "badgeStatic";

            public const string IntroRarity1 = "introRarity1";
            public const string IntroRarity2 = "introRarity2";
            public const string IntroRarity3 = "introRarity3";
            public const string IntroRarity4 = "introRarity4";
            public const string IntroRarity5 = "introRarity5";

            public const string StaticRarity1 = "staticRarity1";
            public const string StaticRarity2 = "staticRarity2";
            public const string StaticRarity3 = "staticRarity3";
            public const string StaticRarity4 = "staticRarity4";
            public const string StaticRarity5 = "staticRarity5";

            public const string OutroRarity1 = "outroRarity1";
            public const string OutroRarity2 = "outroRarity2";
            public const string OutroRarity3 = "outroRarity3";
            public const string OutroRarity4 = "outroRarity4";
            public const string OutroRarity5 = "outroRarity5";
        }

        /// <summary>
        /// Rarities 1 to 5 map to their intro events. Any other value, such as 0 or 7, is absent
        /// here, and PlayIntroAnimationAsync then falls back to introRarity1.
        /// </summary>
        private readonly Dictionary<int, string> _rarityIntroStates = new Dictionary<int, string> {
                { 1, States.IntroRarity1 },
                { 2, States.IntroRarity2 },
                { 3, States.IntroRarity3 },
                { 4, States.IntroRarity4 },
                { 5, States.IntroRarity5 } };

        /// <summary>
        /// Same mapping for the outro events, with the same fallback to outroRarity1 for rarities
        /// outside 1 to 5.
        /// </summary>
        private readonly Dictionary<int, string> _rarityOutroStates = new Dictionary<int, string> {
                { 1, States.OutroRarity1 },
                { 2, States.OutroRarity2 },
                { 3, States.OutroRarity3 },
                { 4, States.OutroRarity4 },
                { 5, States.OutroRarity5 } };

        protected BoundsLayoutElementNode _resourceItem;
        protected ControlNode _resourceStates;
        protected ControlNode _resourceItemRarityStates;
        protected RenderStatesNode _imageResourceContainer;
        protected BitmapTextNode _resourceNumberTxt;
        /// <summary>
        /// Exposes the image node through the ContainerNode type so callers can attach the resource
        /// picture.
        /// </summary>
        public ContainerNode ResourceImageHolder => _imageResourceContainer;

        /// <summary>
        /// These three fields are written by SetData and read only by the intro and outro methods.
        /// Because _rarity starts at 1, animating before any SetData call plays the rarity 1
        /// variant with no badge and no new marker.
        /// </summary>
        private bool _isSpecial;
        private bool _isNew;
        private int _rarity = 1;

        public CraftingSidePanelResourceUiControl(BoundsLayoutElementNode rootNode) : base(rootNode) {
        }

        /// <summary>
        /// Only the count is applied immediately, written as count.ToString(). The cast requires
        /// the text node's line renderer to implement ITextRenderer. The other three values have no
        /// visible effect until the next intro or outro call.
        /// </summary>
        public void SetData(int count, int rarity, bool isNew, bool isSpecial) {
            ((ITextRenderer)_resourceNumberTxt.TextLineRenderer).Text = count.ToString();
            _rarity = rarity;
            _isNew = isNew;
            _isSpecial = isSpecial;
        }

        /// <summary>
        /// Example: rarity 3, isNew true and isSpecial false post newItemIntro, then imageIntro,
        /// numberIntro and introRarity3, with no badge event. The new-item event is posted before
        /// the WhenAll argument list is evaluated. Image, number and rarity follow in argument
        /// order. The returned task completes once all of them have; it faults or is cancelled if
        /// any of them does.
        /// </summary>
        public Task PlayIntroAnimationAsync(CancellationToken disposeToken) {
            var raritySt = States.IntroRarity1;
            if (_rarityIntroStates.ContainsKey(_rarity)) raritySt = _rarityIntroStates[_rarity];

            // A flag that is off contributes an already completed task, so WhenAll never waits on
            // a part that is not being animated.
            var special = _isSpecial ? _resourceStates.PostStateMachineEventAsync(States.BadgeIntro, disposeToken) : Task.CompletedTask;
            var isnew = _isNew ? _resourceStates.PostStateMachineEventAsync(States.NewItemIntro, disposeToken) : Task.CompletedTask;

            return Task.WhenAll(
                _resourceStates.PostStateMachineEventAsync(States.ImageIntro, disposeToken),
                _resourceStates.PostStateMachineEventAsync(States.NumberIntro, disposeToken),
                special,
                isnew,
                _resourceItemRarityStates.PostStateMachineEventAsync(raritySt, disposeToken)
            );
        }

        /// <summary>
        /// Mirrors the intro with the same parts, the same flags and the same rarity fallback, but
        /// uses the outro events. The flags as they stand at outro time decide which markers get an
        /// outro. A badge shown at intro therefore gets no outro if SetData cleared its flag in
        /// between.
        /// </summary>
        public Task PlayOutroAnimationAsync(CancellationToken disposeToken) {
            var raritySt = States.OutroRarity1;
            if (_rarityOutroStates.ContainsKey(_rarity)) raritySt = _rarityOutroStates[_rarity];

            var special = _isSpecial ? _resourceStates.PostStateMachineEventAsync(States.BadgeOutro, disposeToken) : Task.CompletedTask;
            var isnew = _isNew ? _resourceStates.PostStateMachineEventAsync(States.NewItemOutro, disposeToken) : Task.CompletedTask;

            return Task.WhenAll(
                _resourceStates.PostStateMachineEventAsync(States.ImageOutro, disposeToken),
                _resourceStates.PostStateMachineEventAsync(States.NumberOutro, disposeToken),
                special,
                isnew,
                _resourceItemRarityStates.PostStateMachineEventAsync(raritySt, disposeToken)
            );
        }

        /// <summary>
        /// The direct setters from here on send one event each without consulting the stored rarity
        /// or flags.
        /// </summary>
        public void ResourceStates_NewItemEmpty() {
            _resourceStates.StateMachine.SendEvent(States.NewItemEmpty);
        }
        public void ResourceStates_NewItemIntro() {
            _resourceStates.StateMachine.SendEvent(States.NewItemIntro);
        }
        public void ResourceStates_NewItemOutro() {
            _resourceStates.StateMachine.SendEvent(States.NewItemOutro);
        }
        public void ResourceStates_NewItemStatic() {
            _resourceStates.StateMachine.SendEvent(States.NewItemStatic);
        }
        public void ResourceStates_NumberEmpty() {
            _resourceStates.StateMachine.SendEvent(States.NumberEmpty);
        }
        public void ResourceStates_NumberIntro() {
            _resourceStates.StateMachine.SendEvent(States.NumberIntro);
        }
        public void ResourceStates_NumberOutro() {
            _resourceStates.StateMachine.SendEvent(States.NumberOutro);
        }
        public void ResourceStates_NumberStatic() {
            _resourceStates.StateMachine.SendEvent(States.NumberStatic);
        }
        public void ResourceStates_ImageEmpty() {
            _resourceStates.StateMachine.SendEvent(States.ImageEmpty);
        }
        public void ResourceStates_ImageIntro() {
            _resourceStates.StateMachine.SendEvent(States.ImageIntro);
        }
        public void ResourceStates_ImageOutro() {
            _resourceStates.StateMachine.SendEvent(States.ImageOutro);
        }
        public void ResourceStates_ImageStatic() {
            _resourceStates.StateMachine.SendEvent(States.ImageStatic);
        }
        public void ResourceStates_BadgeEmpty() {
            _resourceStates.StateMachine.SendEvent(States.BadgeEmpty);
        }
        public void ResourceStates_BadgeIntro() {
            _resourceStates.StateMachine.SendEvent(States.BadgeIntro);
        }
        public void ResourceStates_BadgeOutro() {
            _resourceStates.StateMachine.SendEvent(States.BadgeOutro);
        }
        public void ResourceStates_BadgeStatic() {
            _resourceStates.StateMachine.SendEvent(States.BadgeStatic);
        }
        public void ResourceItemRarityStates_IntroRarity1() {
            _resourceItemRarityStates.StateMachine.SendEvent(States.IntroRarity1);
        }
        public void ResourceItemRarityStates_IntroRarity2() {
            _resourceItemRarityStates.StateMachine.SendEvent(States.IntroRarity2);
        }
        public void ResourceItemRarityStates_IntroRarity3() {
            _resourceItemRarityStates.StateMachine.SendEvent(States.IntroRarity3);
        }
        public void ResourceItemRarityStates_IntroRarity4() {
            _resourceItemRarityStates.StateMachine.SendEvent(States.IntroRarity4);
        }
        public void ResourceItemRarityStates_IntroRarity5() {
            _resourceItemRarityStates.StateMachine.SendEvent(States.IntroRarity5);
        }
        /// <summary>
        /// The static rarity events are sent only through these direct setters; the animation
        /// methods post only the intro and outro variants.
        /// </summary>
        public void ResourceItemRarityStates_StaticRarity1() {
            _resourceItemRarityStates.StateMachine.SendEvent(States.StaticRarity1);
        }
        public void ResourceItemRarityStates_StaticRarity2() {
            _resourceItemRarityStates.StateMachine.SendEvent(States.StaticRarity2);
        }
        public void ResourceItemRarityStates_StaticRarity3() {
            _resourceItemRarityStates.StateMachine.SendEvent(States.StaticRarity3);
        }
        public void ResourceItemRarityStates_StaticRarity4() {
            _resourceItemRarityStates.StateMachine.SendEvent(States.StaticRarity4);
        }
        public void ResourceItemRarityStates_StaticRarity5() {
            _resourceItemRarityStates.StateMachine.SendEvent(States.StaticRarity5);
        }
        public void ResourceItemRarityStates_OutroRarity1() {
            _resourceItemRarityStates.StateMachine.SendEvent(States.OutroRarity1);
        }
        public void ResourceItemRarityStates_OutroRarity2() {
            _resourceItemRarityStates.StateMachine.SendEvent(States.OutroRarity2);
        }
        public void ResourceItemRarityStates_OutroRarity3() {
            _resourceItemRarityStates.StateMachine.SendEvent(States.OutroRarity3);
        }
        public void ResourceItemRarityStates_OutroRarity4() {
            _resourceItemRarityStates.StateMachine.SendEvent(States.OutroRarity4);
        }
        public void ResourceItemRarityStates_OutroRarity5() {
            _resourceItemRarityStates.StateMachine.SendEvent(States.OutroRarity5);
        }
        /// <summary>
        /// The rarity machine is looked up under _resourceItem, beside _resourceStates rather than
        /// inside it. The image holder and count text are found under _resourceStates, so
        /// _resourceStates must be resolved before them.
        /// </summary>
        protected override void InitializeComponents()
        {
            _resourceItem = _sceneObject.FindById<BoundsLayoutElementNode>("resourceItem");
            _resourceStates = _resourceItem.FindById<ControlNode>("resourceStates");

            _resourceItemRarityStates = _resourceItem.FindById<ControlNode>("resourceItemRarityStates");

            _imageResourceContainer = _resourceStates.FindById<RenderStatesNode>("imageResourceContainer");
            _resourceNumberTxt = _resourceStates.FindById<BitmapTextNode>("resourceNumberTxt");
            base.InitializeComponents();
        }
    }
}
