/*
 * Shows a popup with a background image loaded from a URL, a timer label and one main button, and
 * ends with a bool result. Callers construct it with a LoadImageHelper, which the popup then owns
 * and disposes. They call PostInitialize with the image URL, then LoadAsync, which loads that URL
 * into the image holder and stores the cancellation token it was given. A main-button click raises
 * onClick, ClosePopup closes with true, and the back action does not close the popup.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Images;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.Popups.BCAPopup
{
    [SceneResource("Popups/BCAPopup/sceneMain.object")]
    public class BreastCancerPopup : PopupV3Layout<bool>, ZALVETIA.Common.UserInterface.Popups.InApp.IInAppPopup<bool>
    {
        protected ControlNode _pageControl;        
        protected BitmapTextNode _timerText;

        protected ContainerNode _imageHolder;

        protected ButtonNode _mainBtn;

        private readonly LoadImageHelper _loadImageHelper;
        private CancellationToken _cancellationToken;
        private string _backgroundImageUrl;

        public CancellationToken CancellationToken => _cancellationToken;

        public event Action onClick;

        public BreastCancerPopup(ContainerNode node, LoadImageHelper loadImageHelper) : base(node)
        {
            _loadImageHelper = loadImageHelper;
            // The helper is tagged with the class name. It is disposed together with the popup in
            // Dispose, so it should not be shared with other owners.
            _loadImageHelper.Tag = nameof(BreastCancerPopup);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The click only raises onClick and does not close the popup. Closing is left to
            // whoever handles the event, for example by calling ClosePopup.
            _mainBtn.Clicked += () =>
            {
                onClick?.Invoke();
            };
        }
        
        /// <summary>
        /// This must run before LoadAsync, because LoadAsync passes whatever URL is stored here,
        /// and that is null if this was never called.
        /// </summary>
        public void PostInitialize(string backgroundImageUrl)
        {
            _backgroundImageUrl = backgroundImageUrl;
        }

        public event Action<ZALVETIA.Common.UserInterface.Popups.InApp.InAppResult<bool>> Closed;

        public async Task<bool> LoadAsync(CancellationToken cancellation = default)
        {
            // The token is kept so that the CancellationToken property exposes the same token that
            // the image load is running under.
            _cancellationToken = cancellation;
            // The bool result is whatever the helper reports for loading the image into
            // _imageHolder.
            return await _loadImageHelper.LoadImageAsync(_imageHolder, _backgroundImageUrl, cancellationToken: cancellation);
        }

        public void SetTimer(string time)
        {
            _timerText.TextRenderer.Text = time;
        }

        public void ClosePopup()
        {
            Close(true);
        }

        public override bool OnNavigateBack()
        {
            // Always should be visible
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The helper is released only on an explicit dispose, and before the base dispose
                // runs.
                _loadImageHelper.Dispose();
            }

            base.Dispose(disposing);
        }

        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";

            public const string Up = "up";
        }

        public void PageControl_Show()
        {
            _pageControl.StateMachine.SendEvent(States.Show);
        }

        public void PageControl_Hide()
        {
            _pageControl.StateMachine.SendEvent(States.Hide);
        }

        public void MainBtn_Up()
        {
            _mainBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            _pageControl = _sceneObject.FindById<ControlNode>("pageControl");
            _timerText = _sceneObject.FindById<BitmapTextNode>("timerText");
            // The image holder and the button are looked up under pageControl, so pageControl must
            // be found first. The base call comes last, after every field is assigned.
            _imageHolder = _pageControl.FindById<ContainerNode>("imageHolder");
            _mainBtn = _pageControl.FindById<ButtonNode>("mainBtn");
            base.InitializeComponents();
        }
        public bool StopGameSounds => true;
        public float FadeOut => 0F;
    }
}
