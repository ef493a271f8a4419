/*
 * Keeps a text edit visible while the soft keyboard is up by shifting the graphics projection.
 * When the keyboard shows, it saves the current orthographic planes and offsets them vertically by
 * 80% of the current edit's world Y; when the keyboard hides, it restores the saved planes.
 * Platform events are subscribed on the first Configure and released on Dispose. A display mode
 * change while the keyboard is open replays close and open to recompute the shift.
 */
using System;
using Monosyne;
using Monosyne.Graphics.States;
using Monosyne.Scene.V2.Widgets;
using Monosyne.Platform;

namespace Slots.Common.Utils
{
    public class VirtualKeyboardController : IDisposable
    {
        private readonly IPlatform _platform;
        private bool _isSubscribedToPlatformEvents;
        /// <summary>
        /// Planes saved at the last keyboard open; a zero width or height means there is nothing to
        /// restore.
        /// </summary>
        private RectangleF _defualtCoordinateSystem;
        private bool _isKeyboardOpened;

        public VirtualKeyboardController(IPlatform platform)
        {
            _platform = platform;
        }

        public AbstractTextEdit CurrenTextEdit { get; private set; }

        /// <summary>
        /// Returns this for chaining. Later calls only swap the target edit, because the
        /// subscription guard makes subscribing happen once.
        /// </summary>
        public VirtualKeyboardController Configure(AbstractTextEdit textEdit)
        {
            SubscribeToPlatformEvents();
            CurrenTextEdit = textEdit;
            return this;
        }

        public void Clear(AbstractTextEdit textEdit)
        {
            HideKeyboard();
            // The edit is forgotten only if it is still the current one, so clearing an older edit
            // leaves a newer target in place.
            if (CurrenTextEdit == textEdit)
                CurrenTextEdit = null;
        }

        public void HideKeyboard()
        {
            // The opened flag is cleared by the HidingKeyboard handler, not here.
            if (_isKeyboardOpened)
                _platform.SoftInput.Hide();
        }

        private void SubscribeToPlatformEvents()
        {
            if (_isSubscribedToPlatformEvents)
                return;
            // A platform without soft input or a game view simply gets no handlers for the missing
            // part.
            if (_platform.SoftInput != null)
            {
                _platform.SoftInput.ShowingKeyboard += DeviceKeyboard_OnOpened;
                _platform.SoftInput.HidingKeyboard += DeviceKeyboard_OnClosed;
            }

            if (_platform.GameView != null)
                _platform.GameView.DisplayModeChange += DefaultGraphicsAdapterOnDisplayModeChange;

            _isSubscribedToPlatformEvents = true;
        }

        private void UnsubscribeFromPlatformEvents()
        {
            if (!_isSubscribedToPlatformEvents)
                return;
            
            if (_platform.SoftInput != null)
            {
                _platform.SoftInput.ShowingKeyboard -= DeviceKeyboard_OnOpened;
                _platform.SoftInput.HidingKeyboard -= DeviceKeyboard_OnClosed;
            }

            if (_platform.GameView != null)
                _platform.GameView.DisplayModeChange -= DefaultGraphicsAdapterOnDisplayModeChange;

            _isSubscribedToPlatformEvents = false;
        }

        private void DefaultGraphicsAdapterOnDisplayModeChange(DisplayMode displayMode)
        {
            if (_isKeyboardOpened)
            {
                DeviceKeyboard_OnClosed();
                // Closing first restores the old planes and clears the flag, so the reopen
                // captures fresh planes for the new display mode.
                DeviceKeyboard_OnOpened();
            }
        }

        private void DeviceKeyboard_OnClosed()
        {
            if (_defualtCoordinateSystem.Height != 0 && _defualtCoordinateSystem.Width != 0 && _isKeyboardOpened)
                _platform.GraphicsDevice.ImmediateContext.ProjectionState = new ProjectionState(ProjectionDescription.Orthogonal(_defualtCoordinateSystem));
            _isKeyboardOpened = false;
        }

        private void DeviceKeyboard_OnOpened()
        {
            if (CurrenTextEdit != null && !_isKeyboardOpened)
            {
                _defualtCoordinateSystem = _platform.GraphicsDevice.ImmediateContext.ProjectionState.Description.Planes;
                // With planes starting at Y 0 and an edit at world Y 1000, the new projection
                // starts at Y 800. The int cast drops any fraction of the offset.
                var displaceRect = new RectangleF(_defualtCoordinateSystem.X, _defualtCoordinateSystem.Y + (int)(CurrenTextEdit.TransformModel.WorldTransform.Position.Y * 0.8f), _defualtCoordinateSystem.Width, _defualtCoordinateSystem.Height);
                _platform.GraphicsDevice.ImmediateContext.ProjectionState = new ProjectionState(ProjectionDescription.Orthogonal(displaceRect));
            }

            // The flag is set even when there is no current edit, in which case the projection is
            // left unchanged.
            _isKeyboardOpened = true;
        }

        public void Dispose()
        {
            UnsubscribeFromPlatformEvents();
        }
    }
}
