/*
 * Binds a recompletion popup to a scene object and exposes its background and button placeholder
 * containers. InitializeComponents looks up every node by id, scoping each lookup to its parent
 * node. OnInitialize then publishes the innermost placeholders as properties and forwards button
 * clicks to the two events, so it depends on those fields already being filled. The left button
 * stands for "let's go" and the right one for "not now".
 */
using System;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.RecompletionPopup;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.RomanRiddle.RecompletionPopup
{
    /// <summary>
    /// Names the scene object this layout is built from; the ids searched in InitializeComponents
    /// are looked up in its nodes.
    /// </summary>
    [DynamicSceneResource("{RomanRiddle}/RecompletionPopup/recompletionPopup.object")]
    public class RomanRiddleAlbumRecompletionPopup : AlbumRecompletionPopupBase, IDynamicAssetsAlbumRecompletionPopup
    {
        protected ContainerNode _bg;
        protected ButtonNode _leftBtn;
        protected ButtonNode _rightBtn;
        protected ContainerNode _placeholder;
        protected ColorCorrectionNode _leftBtnPlaceholder;
        protected ColorCorrectionNode _rightBtnPlaceholder;
        protected ContainerNode _leftBtnbgBtnPlaceholder;
        protected ContainerNode _rightBtnbgBtnPlaceholder;
        /// <summary>
        /// Each of these four fields holds the "placeholder" child of the node named in its prefix,
        /// for example the left button's "bgBtnPlaceholder".
        /// </summary>
        protected ContainerNode _leftBtnbgBtnPlaceholderplaceholder;
        protected ContainerNode _leftBtnleftBtnPlaceholderplaceholder;
        protected ContainerNode _rightBtnbgBtnPlaceholderplaceholder;
        protected ContainerNode _rightBtnrightBtnPlaceholderplaceholder;

        public override event Action LetsGoClicked;
        public override event Action LaterClicked;

        public RomanRiddleAlbumRecompletionPopup(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            BackgroundPlaceHolder = _placeholder;
            // The right button is the "not now" choice, matching LaterClicked raised from its
            // clicks below.
            NotNowButtonBackgroundPlaceholder = _rightBtnbgBtnPlaceholderplaceholder;
            NotNowButtonPlaceholder = _rightBtnrightBtnPlaceholderplaceholder;
            LetsGoButtonBackgroundPlaceholder = _leftBtnbgBtnPlaceholderplaceholder;
            LetsGoButtonPlaceholder = _leftBtnleftBtnPlaceholderplaceholder;

            // The null-conditional invoke means a click with no subscribers does nothing; handlers
            // are added once per OnInitialize call.
            _leftBtn.Clicked += () =>
            {
                LetsGoClicked?.Invoke();
            };
            _rightBtn.Clicked += () =>
            {
                LaterClicked?.Invoke();
            };
        }

        public ContainerNode BackgroundPlaceHolder { get; private set; }
        public ContainerNode NotNowButtonBackgroundPlaceholder { get; private set; }
        public ContainerNode NotNowButtonPlaceholder { get; private set; }

        public ContainerNode LetsGoButtonBackgroundPlaceholder { get; private set; }
        public ContainerNode LetsGoButtonPlaceholder { get; private set; }

        public static class States
        {
            /// <summary>
            /// Event name sent to a button's state machine by LeftBtn_Up and RightBtn_Up.
            /// </summary>
            public const string Up = "up";
        }

        /// <summary>
        /// Sends "up" to the left button's state machine; the result depends on that machine's
        /// transitions.
        /// </summary>
        public void LeftBtn_Up()
        {
            _leftBtn.StateMachine.SendEvent(States.Up);
        }

        public void RightBtn_Up()
        {
            _rightBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            _bg = _sceneObject.FindById<ContainerNode>("bg");
            _leftBtn = _sceneObject.FindById<ButtonNode>("leftBtn");
            _rightBtn = _sceneObject.FindById<ButtonNode>("rightBtn");
            // The id "placeholder" occurs under several parents, so each lookup runs on the parent
            // node to reach the intended child.
            _placeholder = _bg.FindById<ContainerNode>("placeholder");
            _leftBtnPlaceholder = _leftBtn.FindById<ColorCorrectionNode>("leftBtnPlaceholder");
            _rightBtnPlaceholder = _rightBtn.FindById<ColorCorrectionNode>("rightBtnPlaceholder");
            // Both buttons contain a "bgBtnPlaceholder" child; searching from each button keeps
            // the two apart.
            _leftBtnbgBtnPlaceholder = _leftBtn.FindById<ContainerNode>("bgBtnPlaceholder");
            _rightBtnbgBtnPlaceholder = _rightBtn.FindById<ContainerNode>("bgBtnPlaceholder");
            _leftBtnbgBtnPlaceholderplaceholder = _leftBtnbgBtnPlaceholder.FindById<ContainerNode>("placeholder");
            _leftBtnleftBtnPlaceholderplaceholder = _leftBtnPlaceholder.FindById<ContainerNode>("placeholder");
            _rightBtnbgBtnPlaceholderplaceholder = _rightBtnbgBtnPlaceholder.FindById<ContainerNode>("placeholder");
            _rightBtnrightBtnPlaceholderplaceholder = _rightBtnPlaceholder.FindById<ContainerNode>("placeholder");
            // The base is called only after this class's fields are assigned.
            base.InitializeComponents();
        }
    }
}
