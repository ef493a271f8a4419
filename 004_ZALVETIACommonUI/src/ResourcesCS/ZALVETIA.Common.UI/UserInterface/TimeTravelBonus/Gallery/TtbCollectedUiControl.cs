/*
 * A scene-resource control for one collected event tile in the gallery. InitializeComponents finds
 * every child node under the "collected" root. That root is exposed as RootObject, so
 * TtbGalleryGroupItem can lift it out into its own layout. Title and rarity are set through the
 * ITtbUiControlGallery fluent methods, and the Collected_* methods and States drive the tile's
 * rotation animation. BigIconBtn is exposed so the owner can open the enlarged view when it is
 * clicked.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.TimeTravelBonus.Gallery
{
    [SceneResource("TimeTravelBonus/TtbGallery/collectedEvent.object")]
    public class TtbCollectedUiControl : UiControl, ITtbUiControlGallery
    {
        protected ControlNode _collected;
        protected ContainerNode _imagePlaceholder;
        protected ControlNode _rarityLevelBar;
        protected MultilineBitmapTextNode _titleText;
        protected ButtonNode _bigIconBtn;
        protected ContainerNode _loader;

        public ControlNode RootObject => _collected;
        public ContainerNode ImagePlaceholder => _imagePlaceholder;
        public ButtonNode BigIconBtn => _bigIconBtn;

        /// <summary>
        /// Maps rarity levels 1 to 4 to rarity-bar methods. Any other value passed to
        /// WithRarityLevel throws KeyNotFoundException from the indexer.
        /// </summary>
        private readonly Dictionary<int, System.Action> _listRarityLevels = new Dictionary<int, System.Action>();

        [UsedImplicitly]
        public TtbCollectedUiControl(AbstractNode root) : base(root)
        {
            _listRarityLevels.Add(1, RarityLevelBar_Level1);
            _listRarityLevels.Add(2, RarityLevelBar_Level2);
            _listRarityLevels.Add(3, RarityLevelBar_Level3);
            _listRarityLevels.Add(4, RarityLevelBar_Level4);
        }

        /// <summary>
        /// The tile has no description node, so this ignores the text. It still returns this, so
        /// the chain built in TtbGalleryGroupItem.InitializeUiControl carries on to title and
        /// rarity.
        /// </summary>
        public ITtbUiControlGallery WithDescription(string description)
        {
            return this;
        }

        public ITtbUiControlGallery WithTitle(string title)
        {
            _titleText.TextRenderer.Text = title;
            return this;
        }

        public ITtbUiControlGallery WithRarityLevel(int rarityLevel)
        {
            _listRarityLevels[rarityLevel].Invoke();
            return this;
        }

        public void Collected_Init() => _collected.StateMachine.SendEvent(States.Init);

        /// <summary>
        /// The first half of the tile rotation. TtbGalleryGroupItem reads the duration of this
        /// state to time its row stagger.
        /// </summary>
        public void Collected_RotationFirstPart() => _collected.StateMachine.SendEvent(States.RotationFirstPart);

        public void Collected_RotationSecondPart() => _collected.StateMachine.SendEvent(States.RotationSecondPart);

        public void RarityLevelBar_Level1() => _rarityLevelBar.StateMachine.SendEvent(States.Level1);

        public void RarityLevelBar_Level2() => _rarityLevelBar.StateMachine.SendEvent(States.Level2);

        public void RarityLevelBar_Level3() => _rarityLevelBar.StateMachine.SendEvent(States.Level3);

        public void RarityLevelBar_Level4() => _rarityLevelBar.StateMachine.SendEvent(States.Level4);
        public void BigIconBtn_Up() => _bigIconBtn.StateMachine.SendEvent(States.Up);

        protected override void InitializeComponents()
        {
            _collected = _sceneObject.FindById<ControlNode>("collected");
            // All children are found under the "collected" node. That node is the only part kept
            // once the owner detaches it and disposes this control.
            _imagePlaceholder = _collected.FindById<ContainerNode>("ImagePlaceholder");
            _rarityLevelBar = _collected.FindById<ControlNode>("RarityLevelBar");
            _titleText = _collected.FindById<MultilineBitmapTextNode>("TitleText");
            _bigIconBtn = _collected.FindById<ButtonNode>("bigIconBtn");
            _loader = _imagePlaceholder.FindById<ContainerNode>("Loader");
            base.InitializeComponents();
        }

        /// <summary>
        /// Event names for the tile's state machines. TtbGalleryGroupItem uses RotationFirstPart
        /// and RotationSecondPart both as events and as a state id.
        /// </summary>
        public static class States
        {
            public const string Init = "init";
            public const string RotationFirstPart = "rotation_first_part";
            public const string RotationSecondPart = "rotation_second_part";
            public const string Level1 = "level1";
            public const string Level2 = "level2";
            public const string Level3 = "level3";
            public const string Level4 = "level4";
            public const string Up = "up";
        }
    }
}
