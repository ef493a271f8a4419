/*
 * Welcome popup with pages 0 to LastPage, driven by the "page" node's state machine. The popup
 * moves to the next page when the skip button is clicked, or when the current page's "vo_N"
 * voice-over event arrives. Advancing past the last page closes the popup.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.StartSlot.V3;
using ZALVETIA.Common.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Nodes.Visual;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Screen;
using TelmeRia.Shared.Slot.Events;

namespace TelmeRia.Slot.Slot.Slot235.Characters
{
    public class Slot235WelcomePopup: StartSlotPopup
    {
        private const int LastPage = 2;
        private int _currentPage;
        private AbstractButtonNode _skipButton;
        private ControlNode _page;

        public Slot235WelcomePopup(ContainerNode node) : base(node)
        {
        }
        
        public override void Init(string animName, bool isPossibleClose)
        {
            _page = _sceneObject.FindById<ControlNode>("page");
            for (var page = 0; page <= LastPage; page++)
            {
                // The copy gives each closure its own page number; the shared loop variable would
                // otherwise make every handler use LastPage + 1.
                var pageId = page;
                _page.EventFilters.Add(new EventFilterByEventName($"vo_{pageId}", () => OnVoiceOver(pageId)));
            }

            _skipButton = _sceneObject.FindById<AbstractButtonNode>("skip_button");
            _skipButton.Clicked += GoToNextPage;
            
            _sceneObject.PostStateMachineEvent("show");
        }

        private void OnVoiceOver(int id)
        {
            // Example: a skip on page 0 moves to page 1, and a late "vo_0" is then ignored because
            // _currentPage is 1.
            if(_currentPage == id)
                GoToNextPage();
        }

        private void GoToNextPage()
        {
            // Pre-increment posts the next page's event: from page 0 it posts "page_1", and on
            // page 2 the popup closes instead.
            if(_currentPage < LastPage)
                _page.PostStateMachineEvent($"page_{++_currentPage}");
            else
                Close(Unit.Nothing);
        }
        
        public override void Close(Unit result)
        {
            // _skipButton is null when Init never ran, so the unsubscribe is skipped.
            if(_skipButton != null)
                _skipButton.Clicked -= GoToNextPage;
            base.Close(result);
        }
    }
}
