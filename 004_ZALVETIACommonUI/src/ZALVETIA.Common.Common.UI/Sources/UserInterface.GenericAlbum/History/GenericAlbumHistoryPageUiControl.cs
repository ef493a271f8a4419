/*
 * Popup layout for the recent chests page. It resolves the popup state node and, under it, the
 * background holder, the chest line holder and the close button. OnInitialize hooks the close
 * button's Clicked event to Close, and Dispose unhooks it. Callers fill Holder and
 * BackgroundHolder with content and choose the intro or empty state through the popup state
 * machine.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.History
{
    [SceneResource(@"GenericAlbum/RecentChests/scene.object")]
    public class GenericAlbumHistoryPageUiControl : PopupV3Layout<Monosyne.Unit>
    {
        public static class States
        {
            public const string Intro = "intro";
            public const string Empty = "empty";
            public const string Up = "up";
        }

        #region Controls (Components)

        protected ControlNode _popupStates;
        protected ContainerNode _backgroungHolder;
        protected ContainerNode _chestLineHolder;
        protected ButtonNode _closeBtn;
        #endregion

        public ContainerNode Holder => _chestLineHolder;

        public ContainerNode BackgroundHolder => _backgroungHolder;

        public GenericAlbumHistoryPageUiControl(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Close is subscribed directly as the handler, and Dispose removes that same delegate
            // when disposing.
            _closeBtn.Clicked += Close;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _closeBtn.Clicked -= Close;
            }
            base.Dispose(disposing);
        }

        public void PopupStates_Intro() => _popupStates.StateMachine.SendEvent(States.Intro);

        public void PopupStates_Empty() => _popupStates.StateMachine.SendEvent(States.Empty);

        public void CloseBtn_Up() => _closeBtn.StateMachine.SendEvent(States.Up);

        protected override void InitializeComponents()
        {
            _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
            _backgroungHolder = _popupStates.FindById<ContainerNode>("backgroungHolder");
            _chestLineHolder = _popupStates.FindById<ContainerNode>("chestLineHolder");
            _closeBtn = _popupStates.FindById<ButtonNode>("closeBtn");

            base.InitializeComponents();
        }
    }
}
