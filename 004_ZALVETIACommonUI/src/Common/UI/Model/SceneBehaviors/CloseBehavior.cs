/*
 * Wires a node's "CloseBtn" button, if one is found, to the click sound. When the node is an
 * IContentView, the button also closes it on click. Dispose undoes exactly what AttachTo set up,
 * using the stored button and view.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.Model.SceneBehaviors
{
    public class CloseBehavior : ISceneBehavior
    {
        /// <summary>
        /// Stays null when the node has no "CloseBtn", and then both AttachTo and Dispose do
        /// nothing further.
        /// </summary>
        protected ButtonNode CloseButton;

        private readonly SoundManager _soundManager;
        private IContentView _cv;

        public CloseBehavior(SoundManager soundManager)
        {
            _soundManager = soundManager;
        }

        public void AttachTo(ContainerNode node)
        {
            CloseButton = node.FindById<ButtonNode>("CloseBtn");
            if (CloseButton != null)
            {
                _soundManager.Subscribe(CloseButton);
                // A node that is not an IContentView still gets the sound, but clicking the button
                // closes nothing.
                if (node is IContentView cv)
                {
                    _cv = cv;
                    CloseButton.Clicked += _cv.Close;
                }
            }
        }

        public void Dispose()
        {
            if (CloseButton != null)
            {
                _soundManager.Unsubscribe(CloseButton);
                if (_cv != null)
                {
                    // Uses the same _cv reference that was used to subscribe, so the same delegate
                    // is removed.
                    CloseButton.Clicked -= _cv.Close;
                }
            }
        }
    }
}
