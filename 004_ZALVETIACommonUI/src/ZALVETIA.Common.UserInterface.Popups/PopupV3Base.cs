using System;
using System.Threading;
using Monosyne.Scene.V3;
using Slots.Common.Navigation;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UserInterface.Popups
{
    /// <summary>
    /// Base of the V3 popups: a UI control on the popup's scene object that the view context opens, and that closes
    /// with a result (the back button closes it unless the popup handles back itself).
    /// </summary>
    public abstract class PopupV3Base<T> : UiControl, IPopupV3<T>, INavigationBackSupport, IChangeOrientationSupport
    {
        private readonly CancellationTokenSource _cancelationTokenSource = new CancellationTokenSource();
        private bool _closed;
        private bool _opened;
        private bool _closedBeforeOpen;
        private T _resultBeforeOpen;

        /// <summary>Cancelled when the popup is disposed: the popup's state animations stop waiting then.</summary>
        protected readonly CancellationToken _cancelationToken;

        protected PopupV3Base(ContainerNode node) : base(node)
        {
            _cancelationToken = _cancelationTokenSource.Token;
        }

        public event Action OnOpened;

        public event Action<T> OnClosed;

        /// <summary>Raised when the back button closes the popup.</summary>
        public event Action OnNavigatedBack;

        public ContainerNode Content => this;

        public virtual bool AutoDisposeAfterClose => true;

        public virtual OrientationInPortrait OrientationInPortrait => OrientationInPortrait.Landscape;

        public virtual void Open()
        {
            _closed = false;
            _opened = true;
            OnOpened?.Invoke();
            // a popup closed before the view context opened it (its state animation ended first) closes now
            if (_closedBeforeOpen)
            {
                _closedBeforeOpen = false;
                Close(_resultBeforeOpen);
            }
        }

        public virtual void Close()
        {
            Close(default(T));
        }

        public virtual void Close(T result)
        {
            if (_closed)
            {
                return;
            }

            if (!_opened)
            {
                _closedBeforeOpen = true;
                _resultBeforeOpen = result;
                return;
            }

            _closed = true;
            OnClosed?.Invoke(result);
        }

        /// <summary>Closes the popup; returns true as the back press is handled.</summary>
        public virtual bool OnNavigateBack()
        {
            OnNavigatedBack?.Invoke();
            Close();
            return true;
        }

        /// <summary>The popup's close button (btn_close of its scene) closes it.</summary>
        public void SubscribeCloseButtonClicked()
        {
            var closeButton = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btn_close");
            if (closeButton != null)
            {
                closeButton.Clicked += Close;
            }
        }

        /// <summary>The close button no longer closes the popup (while the popup's own work runs).</summary>
        public void UnsubscribeCloseButtonClicked()
        {
            var closeButton = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btn_close");
            if (closeButton != null)
            {
                closeButton.Clicked -= Close;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _cancelationTokenSource.Cancel();
                OnOpened = null;
                OnClosed = null;
                OnNavigatedBack = null;
            }

            base.Dispose(disposing);
        }
    }
}
