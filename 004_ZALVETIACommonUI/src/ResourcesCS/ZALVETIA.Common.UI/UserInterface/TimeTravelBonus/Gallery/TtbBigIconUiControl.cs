/*
 * A scene-resource control for the enlarged view of one gallery event. InitializeComponents looks
 * up the title, description, rarity bar and image placeholder under bigIconStatesContainer, and it
 * must have run before any other member is used. The fluent With* methods fill these nodes, so a
 * caller can chain description, title and rarity. Visibility is driven by sending event names from
 * States to the container's state machine. DissapearAsync is the only member that hands back a
 * Task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.TimeTravelBonus.Gallery
{
    [SceneResource("TimeTravelBonus/TtbGallery/BigIconGallery.object")]
    public class TtbBigIconUiControl : UiControl, ITtbUiControlGallery
    {
        protected ControlNode _bigIconStatesContainer;
        protected ButtonNode _closeTouch;
        protected ContainerNode _imagePlaceholderBig;
        protected ControlNode _rarityLevelBar;
        protected MultilineBitmapTextNode _titleTextBig;
        protected MultilineBitmapTextNode _descriptionGalleryTxt;
        protected ContainerNode _loader;

        public ContainerNode ImagePlaceholder => _imagePlaceholderBig;

        /// <summary>
        /// Maps rarity levels 1 to 4 to the method that switches the rarity bar. Any other value
        /// makes the dictionary indexer in WithRarityLevel throw KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<int, System.Action> _listRarityLevels = new Dictionary<int, System.Action>();

        [UsedImplicitly]
        public TtbBigIconUiControl(AbstractNode root) : base(root)
        {
            // The delegates point at methods that read _rarityLevelBar only when invoked. So
            // filling the map here works even though the field is assigned later, in
            // InitializeComponents.
            _listRarityLevels.Add(1, RarityLevelBar_Level1);
            _listRarityLevels.Add(2, RarityLevelBar_Level2);
            _listRarityLevels.Add(3, RarityLevelBar_Level3);
            _listRarityLevels.Add(4, RarityLevelBar_Level4);
        }

        public ITtbUiControlGallery WithDescription(string description)
        {
            _descriptionGalleryTxt.TextRenderer.Text = description;
            return this;
        }

        public ITtbUiControlGallery WithTitle(string title)
        {
            _titleTextBig.TextRenderer.Text = title;
            return this;
        }

        /// <summary>
        /// For example, a rarityLevel of 3 invokes RarityLevelBar_Level3, which sends "level3" to
        /// the rarity bar's state machine.
        /// </summary>
        public ITtbUiControlGallery WithRarityLevel(int rarityLevel)
        {
            _listRarityLevels[rarityLevel].Invoke();
            return this;
        }

        /// <summary>
        /// Posts the same "disapeare" event as BigIconStatesContainer_Disapeare, but through
        /// PostStateMachineEventAsync, and returns that Task for the caller to await.
        /// </summary>
        public Task DissapearAsync()
        {
            return _bigIconStatesContainer.PostStateMachineEventAsync(States.Disapeare);
        }

        public void BigIconStatesContainer_Hide() => _bigIconStatesContainer.StateMachine.SendEvent(States.Hide);

        public void BigIconStatesContainer_ShowAnim() => _bigIconStatesContainer.StateMachine.SendEvent(States.ShowAnim);

        public void BigIconStatesContainer_Show() => _bigIconStatesContainer.StateMachine.SendEvent(States.Show);

        public void BigIconStatesContainer_Disapeare() => _bigIconStatesContainer.StateMachine.SendEvent(States.Disapeare);

        public void CloseTouch_Up() => _closeTouch.StateMachine.SendEvent(States.Up);

        public void RarityLevelBar_Level1() => _rarityLevelBar.StateMachine.SendEvent(States.Level1);

        public void RarityLevelBar_Level2() => _rarityLevelBar.StateMachine.SendEvent(States.Level2);

        public void RarityLevelBar_Level3() => _rarityLevelBar.StateMachine.SendEvent(States.Level3);

        public void RarityLevelBar_Level4() => _rarityLevelBar.StateMachine.SendEvent(States.Level4);

        protected override void InitializeComponents()
        {
            _bigIconStatesContainer = _sceneObject.FindById<ControlNode>("bigIconStatesContainer");
            _closeTouch = _bigIconStatesContainer.FindById<ButtonNode>("closeTouch");
            // Every child except the loader is looked up under bigIconStatesContainer, so the
            // container must be found first.
            _imagePlaceholderBig = _bigIconStatesContainer.FindById<ContainerNode>("ImagePlaceholderBig");
            _rarityLevelBar = _bigIconStatesContainer.FindById<ControlNode>("RarityLevelBar");
            _titleTextBig = _bigIconStatesContainer.FindById<MultilineBitmapTextNode>("TitleTextBig");
            _descriptionGalleryTxt = _bigIconStatesContainer.FindById<MultilineBitmapTextNode>("DescriptionGalleryTxt");
            // The loader is searched for inside the image placeholder, not in the states
            // container.
            _loader = _imagePlaceholderBig.FindById<ContainerNode>("Loader");
            base.InitializeComponents();
        }

        /// <summary>
        /// Event names sent to the state machines of this control's nodes. They have to match the
        /// names the scene resource defines, or SendEvent has nothing to act on.
        /// </summary>
        public static class States
        {
            public const string Hide = "hide";
            public const string ShowAnim = "show_anim";
            public const string Show = "show";
            public const string Disapeare = "disapeare";
            public const string Up = "up";
            public const string Level1 = "level1";
            public const string Level2 = "level2";
            public const string Level3 = "level3";
            public const string Level4 = "level4";
        }
    }
}
