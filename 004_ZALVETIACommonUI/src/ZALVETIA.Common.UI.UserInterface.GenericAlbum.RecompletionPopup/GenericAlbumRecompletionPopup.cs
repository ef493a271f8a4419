/*
 * Album recompletion popup that turns clicks on its two buttons into LetsGoClicked and
 * LaterClicked and exposes four placeholder nodes as public properties. InitializeComponents finds
 * the nodes first. OnInitialize then copies the placeholders into the properties and attaches the
 * click handlers. The intro and outro are started by sending event names to the popupStates node's
 * state machine.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.RomanRiddle.RecompletionPopup;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.RecompletionPopup
{
    [DynamicSceneResource("{GenericAlbum}/RecompletionPopup/recompletionPopup.object")]
    public class GenericAlbumRecompletionPopup : AlbumRecompletionPopupBase, IDynamicAssetsGenericRecompletionPopup
    {
        protected ControlNode _popupStates = null!; /* generated */
        protected RenderStatesNode _bg = null!; /* generated */
        protected SpriteNode _glow = null!; /* generated */
        protected RenderStatesNode _recompletionTextPlaceholder = null!; /* generated */
        protected ButtonNode _leftBtn = null!; /* generated */
        protected ButtonNode _rightBtn = null!; /* generated */
        protected ColorCorrectionNode _leftBtnPlaceholder = null!; /* generated */
        protected ColorCorrectionNode _rightBtnPlaceholder = null!; /* generated */
        protected ContainerNode _bgplaceholder = null!; /* generated */
        protected ContainerNode _recompletionTextPlaceholderplaceholder = null!; /* generated */
        protected ContainerNode _leftBtnPlaceholderplaceholder = null!; /* generated */
        protected ContainerNode _rightBtnPlaceholderplaceholder = null!; /* generated */

        /// <summary>
        /// Raised by the left button's Clicked handler attached in OnInitialize, while LaterClicked
        /// comes from the right button.
        /// </summary>
        public override event Action LetsGoClicked;
        public override event Action LaterClicked;

        public GenericAlbumRecompletionPopup(ContainerNode node)
            : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The left button maps to LetsGo and the right one to NotNow, matching the click
            // events below. Swapping either side here would pair a placeholder with the wrong
            // event.
            BackgroundPlaceHolder = _bgplaceholder;
            NotNowButtonPlaceholder = _rightBtnPlaceholderplaceholder;
            LetsGoButtonPlaceholder = _leftBtnPlaceholderplaceholder;
            TextPlaceHolder = _recompletionTextPlaceholderplaceholder;
            // The lambdas read the events at click time, so handlers added after OnInitialize are
            // still called, and a click with no subscriber does nothing.
            _leftBtn.Clicked += () => LetsGoClicked?.Invoke();
            _rightBtn.Clicked += () => LaterClicked?.Invoke();
        }

        /// <summary>
        /// These four properties stay null until OnInitialize has run.
        /// </summary>
        public ContainerNode BackgroundPlaceHolder { get; private set; }

        public ContainerNode NotNowButtonPlaceholder { get; private set; }

        public ContainerNode LetsGoButtonPlaceholder { get; private set; }

        public ContainerNode TextPlaceHolder { get; private set; }

        /// <summary>
        /// Same as PopupStates_Outro: it only sends the outro event and returns without waiting.
        /// </summary>
        public void PopupStatesOutro()
        {
            PopupStates_Outro();
        }

        public static class States
        {
            public const string Intro = "intro";
            public const string Outro = "outro";
            public const string Up = "up";
        }
        public  void PopupStates_Intro()
        {
            _popupStates.StateMachine.SendEvent(States.Intro);
        }

        public  void PopupStates_Outro()
        {
            _popupStates.StateMachine.SendEvent(States.Outro);
        }
        public  void LeftBtn_Up()
        {
            _leftBtn.StateMachine.SendEvent(States.Up);
        }
        
        public  void RightBtn_Up()
        {
            _rightBtn.StateMachine.SendEvent(States.Up);
        }
            
            
        protected override void InitializeComponents()
        {
            _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
            _bg = _popupStates.FindById<RenderStatesNode>("bg");
            _glow = _popupStates.FindById<SpriteNode>("glow");
            _recompletionTextPlaceholder = _popupStates.FindById<RenderStatesNode>("RecompletionTextPlaceholder");
            _leftBtn = _popupStates.FindById<ButtonNode>("leftBtn");
            _rightBtn = _popupStates.FindById<ButtonNode>("rightBtn");
            _leftBtnPlaceholder = _leftBtn.FindById<ColorCorrectionNode>("leftBtnPlaceholder");
            _rightBtnPlaceholder = _rightBtn.FindById<ColorCorrectionNode>("rightBtnPlaceholder");
            // Each of the four placeholder nodes has the id placeholder, and searching under its
            // own parent (bg, the text holder and each button's colour node) keeps them apart. So
            // these lookups must follow their parents' lookups.
            _bgplaceholder = _bg.FindById<ContainerNode>("placeholder");
            _recompletionTextPlaceholderplaceholder = _recompletionTextPlaceholder.FindById<ContainerNode>("placeholder");
            _leftBtnPlaceholderplaceholder = _leftBtnPlaceholder.FindById<ContainerNode>("placeholder");
            _rightBtnPlaceholderplaceholder = _rightBtnPlaceholder.FindById<ContainerNode>("placeholder");
            base.InitializeComponents();
        }
    }
}
