/*
 * Paged paytable popup loaded from the scene resource named in its attribute, built on the
 * tutorial popup base with dynamically created pages. InitializeComponents resolves every node by
 * id and wires the close sound before the base initialises. InitializePaytableData then supplies
 * the page count and per-page background sprites and hooks the next and previous buttons, so it
 * must run after the components are resolved. The base drives paging through the overridden
 * members: it reads the page count from here and toggles the navigation buttons by posting "up"
 * and "dis" state-machine events. When a page is removed, its background sprite is detached before
 * removal.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.Popups.Paytable;
using ZALVETIA.Common.UserInterface.Widgets.SwipeTable;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.SlotGame.Paytable
{
    [SceneResource("SlotPaytable/Paytable/scene.object")]
    public class PaytableWithDynamicAssetsPopup : TutorialPopupBase<DynamicPaytablePageItem, DynamicPaytablePageFactory, Unit>, IPaytable, IPaytablePopup
    {
        /// <summary>
        /// Set only by InitializePaytableData and returned by PagesCount, so it stays 0 until that
        /// call.
        /// </summary>
        private int _dynamicPagesCount;

        protected ProjectionBoundsNode _paytableRoot;
        protected ControlNode _controlNode_background;
        protected ContainerNode _pagesPlaceholder;
        protected ButtonNode _closeBtn;
        protected ButtonNode _nextBtn;
        /// <summary>
        /// Despite its name, this is the previous-page button, found by the id "nexPrev".
        /// </summary>
        protected ButtonNode _nexPrev;
        protected SpriteNode _background;
        protected ControlNode _controlNode_backtogame;
        protected ControlNode _controlNode_next;
        protected ControlNode _controlNode_prev;
        protected SpriteNode _backtogame;
        protected SpriteNode _next;
        protected SpriteNode _prev;
        public ControlNode BackgroundControlNode => _controlNode_background;
        public ControlNode NextButtonControlNode => _controlNode_next;
        public ControlNode PrevButtonControlNode => _controlNode_prev;
        public ControlNode BackToGameControlNode => _controlNode_backtogame;
        public TransformModel TransformModelPaytable { get; }
        protected SoundNode OpenSound { get; set; }
        protected SoundNode CloseButtonClickSound { get; set; }

        public override OrientationInPortrait OrientationInPortrait => OrientationInPortrait.Vertical;

        protected override int PagesCount => _dynamicPagesCount;

        protected override ContainerNode PagesHolder => _pagesPlaceholder;

        /// <summary>
        /// The base is given neither a state machine nor a state-name pattern for switching pages.
        /// Pages are counted through PagesCount and held in PagesHolder instead.
        /// </summary>
        protected override BaseState PagesStateMachine => null;

        protected override string PagesStateNamePattern => string.Empty;


        /// <summary>
        /// Event names posted to the navigation buttons' state machines by the enable and disable
        /// overrides.
        /// </summary>
        public static class States
        {
            public const string Up = "up";
            public const string Dis = "dis";
        }

        public PaytableWithDynamicAssetsPopup(ContainerNode node, Game game, DynamicPaytablePageFactory pageFactory) : base(game, node, pageFactory)
        {
        }

        public void InitializePaytableData(int dynamicPagesCount, List<SpriteNode> backgroundImages)
        {
            // This must be set before the base asks for scroll behaviours, because
            // GetScrollBehaviorControls copies the count at that moment.
            _dynamicPagesCount = dynamicPagesCount;

            // Indexed by page index on removal, so the list needs an entry for every page index
            // that can be removed.
            PageFactory.BackgroundImages = backgroundImages;

            // These buttons are resolved in InitializeComponents, so calling this earlier fails.
            // Each call adds another pair of subscriptions.
            _nextBtn.Clicked += ClickNextButton;
            
            _nexPrev.Clicked += ClickPreviousButton;
        }

        public void SetOpenSoundClick(SoundNode sound)
        {
            // The previous open sound is detached before the new one is added, so only the latest
            // stays a child. The new sound starts playing as soon as it is set.
            RemoveChild(OpenSound);

            OpenSound = sound;
            AddChild(sound);
            sound.Play();
        }

        public void SetCloseButtonClickSound(SoundNode soundNode)
        {
            // The previous close sound is replaced the same way, but the new one is not played
            // until the close button is clicked.
            RemoveChild(CloseButtonClickSound);
            CloseButtonClickSound = soundNode;
            AddChild(soundNode);
        }

        /// <summary>
        /// Hooked to the close button in InitializeComponents. It does nothing until a close sound
        /// has been set.
        /// </summary>
        private void OnCloseButtonClicked()
        {
            CloseButtonClickSound?.Play();
        }

        protected override List<IScrollControlsBehavior> GetScrollBehaviorControls()
        {
            // Only one navigation behaviour is used. It receives the page count as a value when
            // the list is built, so later changes to _dynamicPagesCount do not reach it.
            return new List<IScrollControlsBehavior>
            {
                new RewindOneNavigationBehavior(this, PagesCount)
            };
        }

        protected override void EnableNextButton()
        {
            _nextBtn.PostStateMachineEvent(States.Up);
        }

        protected override void DisableNextButton()
        {
            _nextBtn.PostStateMachineEvent(States.Dis);
        }

        protected override void EnablePreviousButton()
        {
            _nexPrev.PostStateMachineEvent(States.Up);
        }

        protected override void DisablePreviousButton()
        {
            _nexPrev.PostStateMachineEvent(States.Dis);
        }

        protected override Task OnBeforePageRemovedAsync(DynamicPaytablePageItem pageToBeRemoved, int index)
        {
            base.OnBeforePageRemovedAsync(pageToBeRemoved, index);

            // The sprite comes from the list passed to InitializePaytableData and is removed from
            // the page's control node. For example, removing page 2 detaches BackgroundImages[2].
            pageToBeRemoved.ControlNodePage.RemoveChild(PageFactory.BackgroundImages[index]);

            return Task.CompletedTask;
        }

        protected override void Dispose(bool disposing)
        {
            // The base is disposed first. The page factory is disposed only when disposing is
            // true.
            base.Dispose(disposing);
            
            if (disposing)
            {
                PageFactory.Dispose();
            }
        }

        /// <summary>
        /// On Up
        /// </summary>
        public void CloseBtn_Up()
        {
            // Sends the event through StateMachine.SendEvent. The overrides above use
            // PostStateMachineEvent instead.
            _closeBtn.StateMachine.SendEvent("up");
        }
        /// <summary>
        /// On Up
        /// </summary>
        public void NextBtn_Up()
        {
            _nextBtn.StateMachine.SendEvent("up");
        }
        /// <summary>
        /// On Dis
        /// </summary>
        public void NextBtn_Dis()
        {
            _nextBtn.StateMachine.SendEvent("dis");
        }
        /// <summary>
        /// On Up
        /// </summary>
        public void NexPrev_Up()
        {
            _nexPrev.StateMachine.SendEvent("up");
        }
        /// <summary>
        /// On Dis
        /// </summary>
        public void NexPrev_Dis()
        {
            _nexPrev.StateMachine.SendEvent("dis");
        }
        protected override void InitializeComponents()
        {
            // Every node is looked up by id, starting from the scene object's "paytableRoot". The
            // button parts are found under their buttons, and each sprite under its control node.
            _paytableRoot = _sceneObject.FindById<ProjectionBoundsNode>("paytableRoot");
            _controlNode_background = _paytableRoot.FindById<ControlNode>("controlNode_background");
            _pagesPlaceholder = _paytableRoot.FindById<ContainerNode>("pagesPlaceholder");
            _closeBtn = _paytableRoot.FindById<ButtonNode>("CloseBtn");
            // The close handler is attached once here. It plays whatever close sound is current at
            // the moment of the click.
            _closeBtn.Clicked += OnCloseButtonClicked;
            _nextBtn = _paytableRoot.FindById<ButtonNode>("nextBtn");
            _nexPrev = _paytableRoot.FindById<ButtonNode>("nexPrev");
            _background = _controlNode_background.FindById<SpriteNode>("background");
            _controlNode_backtogame = _closeBtn.FindById<ControlNode>("controlNode_backtogame");
            _controlNode_next = _nextBtn.FindById<ControlNode>("controlNode_next");
            _controlNode_prev = _nexPrev.FindById<ControlNode>("controlNode_prev");
            _backtogame = _controlNode_backtogame.FindById<SpriteNode>("backtogame");
            _next = _controlNode_next.FindById<SpriteNode>("next");
            _prev = _controlNode_prev.FindById<SpriteNode>("prev");

            // The base is initialised last, after every field and the close handler are in place.
            base.InitializeComponents();
        }
    }
}
