/*
 * Popup layout loaded from the album unlock scene resource. InitializeComponents caches the pages
 * container and the start button. Init then posts a state-machine event and leaves only one page
 * visible.
 */
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources.Slot;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace TelmeRia.Shared.Slot.Book
{
    [SlotResource("album/popups/unlock/scene.object")]
    public class BookCompletePagePopup : PopupV3Layout<Unit>
    {
        private AbstractNode _pagesObjectList;
        private AbstractButtonNode _startButton;

        public BookCompletePagePopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _pagesObjectList = _sceneObject.FindById<AbstractNode>("pages");
            _startButton = _sceneObject.FindById<AbstractButtonNode>("start_button");
        }

        /// <summary>Shows the popup in the given state, with the completed page among the pages.</summary>
        public void Init(string state, string pageId)
        {
            // Init relies on InitializeComponents having already set _pagesObjectList.
            _sceneObject.PostStateMachineEvent(state);
            foreach (var page in _pagesObjectList.Children)
            {
                // Example: with children "1", "2" and "3" and pageId "2", only "2" stays visible.
                // A pageId that matches no child hides them all.
                page.Visible = page.Id == pageId;
            }
        }
    }
}
