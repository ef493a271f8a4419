/*
 * Wraps the group page background scene and resolves its named child nodes once in
 * InitializeComponents. After that it drives them by sending string events to their state
 * machines. The background area and the arrow area each have their own state machine, and the two
 * arrow buttons and the two-part item counter are nested inside the arrow area. Callers read the
 * background holder and buttons through properties and push counts through UpdateItemsAmount. Most
 * other public methods only fire state events.
 */
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.GroupPages;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.GroupPages
{
    [SceneResource(@"GenericAlbum/GroupPages/groupBackground.object")]
    [NotUniquePerMomentAttribute(2)]
    public class GenericAlbumDynamicGroupPageBackgroundUiControl : UiControl, IAlbumGroupBackgroundUiControl
    {
        public static class States
        {
            public const string Static = "static";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Default = "default";
            public const string Up = "up";
        }
        #region Controls (Components)

        protected ControlNode _backgroundStates;
        protected ControlNode _arrowStates;
        protected ColorCorrectionNode _groupBgHolder;
        protected ButtonNode _rightBtn;
        protected ButtonNode _leftBtn;
        protected ContainerNode _itemsCounter;
        protected BitmapTextNode _counterTextFirst;
        protected BitmapTextNode _counterTextSecond;

        #endregion

        /// <summary>
        /// Returns the control itself as its scene node, so the group background interface can
        /// reach the scene through this property.
        /// </summary>
        public AbstractNode Scene => this;

        public ContainerNode BackgroundHolder => _groupBgHolder;

        public ButtonNode LeftBtn => _leftBtn;

        public ButtonNode RightBtn => _rightBtn;

        public GenericAlbumDynamicGroupPageBackgroundUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void ShowIntroAnimation()
        {
            BackgroundStates_Show();
        }

        /// <summary>
        /// The collected count goes to the first text and the total to the second, so 3 collected
        /// out of 9 sets the texts to 3 and 9. Both values are widened to long for ChangeText.
        /// </summary>
        public void UpdateItemsAmount(int itemsAmount, int collectedItemsAmount)
        {
            _counterTextFirst.ChangeText((long)collectedItemsAmount);
            _counterTextSecond.ChangeText((long)itemsAmount);
        }

        /// <summary>
        /// Sends show to the background and hide to the arrow state node, which parents both arrow
        /// buttons and the item counter.
        /// </summary>
        public void ShowExtraSetState()
        {
            BackgroundStates_Show();
            ArrowStates_Hide();
        }

        public void BackgroundStates_Static() => _backgroundStates.StateMachine.SendEvent(States.Static);

        public void BackgroundStates_Show() => _backgroundStates.StateMachine.SendEvent(States.Show);

        public void BackgroundStates_Hide() => _backgroundStates.StateMachine.SendEvent(States.Hide);

        public void ArrowStates_Default() => _arrowStates.StateMachine.SendEvent(States.Default);

        public void ArrowStates_Hide() => _arrowStates.StateMachine.SendEvent(States.Hide);

        public void RightBtn_Up() => _rightBtn.StateMachine.SendEvent(States.Up);

        public void LeftBtn_Up() => _leftBtn.StateMachine.SendEvent(States.Up);

        /// <summary>
        /// The lookups are nested: the holder sits under backgroundStates, the buttons and counter
        /// under arrowStates, and the counter texts under itemsCounter. Each parent must be
        /// resolved before its children, so these lines must stay in this order. The base call
        /// comes after all fields are filled.
        /// </summary>
        protected override void InitializeComponents()
        {
            _backgroundStates = _sceneObject.FindById<ControlNode>("backgroundStates");
            _arrowStates = _sceneObject.FindById<ControlNode>("arrowStates");
            _groupBgHolder = _backgroundStates.FindById<ColorCorrectionNode>("GroupBgHolder");
            _rightBtn = _arrowStates.FindById<ButtonNode>("rightBtn");
            _leftBtn = _arrowStates.FindById<ButtonNode>("leftBtn");
            _itemsCounter = _arrowStates.FindById<ContainerNode>("itemsCounter");
            _counterTextFirst = _itemsCounter.FindById<BitmapTextNode>("counterTextFirst");
            _counterTextSecond = _itemsCounter.FindById<BitmapTextNode>("counterTextSecond");

            base.InitializeComponents();
        }
    }
}
