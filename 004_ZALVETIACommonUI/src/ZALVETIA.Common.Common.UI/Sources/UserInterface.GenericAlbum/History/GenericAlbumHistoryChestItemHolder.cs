/*
 * Scene control for one item slot in a history chest row. It exposes the items holder node as a
 * container and a star display inside it. InitializeComponents finds the items holder, then the
 * star state node within it. Each StarsStates method sends one fixed event string, from default up
 * to five stars, to that node's state machine.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.History
{
    [SceneResource(@"GenericAlbum/RecentChests/itemElement.object")]
    [NotUniquePerMomentAttribute(150)]
    public class GenericAlbumHistoryChestItemHolder : LayoutElementUiControl
    {
        public static class States
        {
            public const string Default = "default";
            public const string N1Stars = "1_stars";
            public const string N2Stars = "2_stars";
            public const string N3Stars = "3_stars";
            public const string N4Stars = "4_stars";
            public const string N5Stars = "5_stars";
        }

        #region Controls (Components)

        protected ControlNode _itemsHolder;
        protected ControlNode _starsStates;
        #endregion

        public ContainerNode ItemHolder => _itemsHolder;

        public GenericAlbumHistoryChestItemHolder(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        public void StarsStates_Default() => _starsStates.StateMachine.SendEvent(States.Default);

        public void StarsStates_1Stars() => _starsStates.StateMachine.SendEvent(States.N1Stars);

        public void StarsStates_2Stars() => _starsStates.StateMachine.SendEvent(States.N2Stars);

        public void StarsStates_3Stars() => _starsStates.StateMachine.SendEvent(States.N3Stars);

        public void StarsStates_4Stars() => _starsStates.StateMachine.SendEvent(States.N4Stars);

        public void StarsStates_5Stars() => _starsStates.StateMachine.SendEvent(States.N5Stars);

        /// <summary>
        /// starsStates is searched inside itemsHolder, so itemsHolder has to be found first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _itemsHolder = _sceneObject.FindById<ControlNode>("itemsHolder");
            _starsStates = _itemsHolder.FindById<ControlNode>("starsStates");

            base.InitializeComponents();
        }
    }
}
