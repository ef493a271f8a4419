/*
 * Hosts the bingo board tutorial on top of TutorialPopupBase. It supplies the pages container, the
 * pages state machine with the "page{0}" state name pattern, and overrides that enable and disable
 * the next and previous buttons. InitializeTutorialData passes the reward and the image loader to
 * the page factory, which builds each page, and subscribes the buttons to ClickPreviousButton and
 * ClickNextButton. PagesCount is the number of child states in the pages state machine, so adding
 * a page state to the scene changes the count. InitializeComponents must run before
 * InitializeTutorialData, because that method reaches the buttons.
 */
namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.BingoBoard
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using CollectiblesCommon.BingoBoard;
    using Monosyne;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Popups;
    using Slots.Common.Scene.Resources;

    /// <summary>
    /// Popup for showing bingo board tutorial
    /// </summary>
    [SceneResource("GenericAlbum/BingoTutorial/scene.object")]
    public class GenericAlbumBingoBoardTutorialPopup
        : TutorialPopupBase<GenericAlbumBingoBoardTutorialPageItem,
                GenericAlbumBingoBoardTutorialPageFactory, Unit>, IBingoBoardTutorialPopup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GenericAlbumBingoBoardTutorialPopup"/> class.
        /// </summary>
        /// <param name="node">Node.</param>
        /// <param name="game">Game.</param>
        /// <param name="pageFactory">Page factory.</param>
        public GenericAlbumBingoBoardTutorialPopup(ContainerNode node, Game game,
            GenericAlbumBingoBoardTutorialPageFactory pageFactory)
            : base(game, node, pageFactory)
        {
        }

        /// <summary>
        /// Initialize tutorial page factory data
        /// </summary>
        /// <param name="reward">Reward amount for first page</param>
        /// <param name="loadPageImageFunction">Function to load image for the page with specified index</param>
        public void InitializeTutorialData(long reward, Func<int, ContainerNode, CancellationToken, Task> loadPageImageFunction)
        {
            // The factory reads these values each time it builds a page, so pages built before
            // this call do not see them.
            PageFactory.Reward = reward;
            PageFactory.LoadPageImageFunction = loadPageImageFunction;
            // Call this once per popup: each further call adds another subscription, and a single
            // click then runs the handler again.
            _prevBtn.Clicked += ClickPreviousButton;
            _nextBtn.Clicked += ClickNextButton;
        }

        /// <inheritdoc />
        protected override int PagesCount => _pages.StateMachine.Children.Count;

        /// <inheritdoc />
        protected override ContainerNode PagesHolder => _pagesPlaceholder;

        /// <inheritdoc />
        protected override BaseState PagesStateMachine => _pages.StateMachine;

        /// <inheritdoc />
        protected override string PagesStateNamePattern => "page{0}";

        /// <inheritdoc />
        protected override void EnableNextButton()
        {
            // Enabling maps to a button's "up" state and disabling maps to "dis"; the previous
            // button follows the same mapping.
            NextBtn_Up();
        }

        /// <inheritdoc />
        protected override void DisableNextButton()
        {
            NextBtn_Dis();
        }

        /// <inheritdoc />
        protected override void EnablePreviousButton()
        {
            PrevBtn_Up();
        }

        /// <inheritdoc />
        protected override void DisablePreviousButton()
        {
            PrevBtn_Dis();
        }

        /// <summary>
        /// CloseBtn_Up
        /// </summary>
        public void CloseBtn_Up()
        {
            // Only the close button's up state has a helper; its click is not subscribed anywhere
            // in this class.
            _closeBtn.StateMachine.SendEvent("up");
        }
        
        /// <summary>
        /// Pages_Page0
        /// </summary>
        public void Pages_Page0()
        {
            // These helpers send the names that PagesStateNamePattern produces, so index 2
            // formatted into "page{0}" gives "page2", the same event Pages_Page2 sends.
            _pages.StateMachine.SendEvent("page0");
        }
        
        /// <summary>
        /// Pages_Page1
        /// </summary>
        public void Pages_Page1()
        {
            _pages.StateMachine.SendEvent("page1");
        }
        
        /// <summary>
        /// Pages_Page2
        /// </summary>
        public void Pages_Page2()
        {
            _pages.StateMachine.SendEvent("page2");
        }
        
        /// <summary>
        /// Pages_Page3
        /// </summary>
        public void Pages_Page3()
        {
            _pages.StateMachine.SendEvent("page3");
        }
        
        /// <summary>
        /// Pages_Page4
        /// </summary>
        public void Pages_Page4()
        {
            // There are helpers for page0 to page4, but PagesCount follows the state machine's
            // children, not the number of helpers.
            _pages.StateMachine.SendEvent("page4");
        }
        
        /// <summary>
        /// NextBtn_Up
        /// </summary>
        public void NextBtn_Up()
        {
            _nextBtn.StateMachine.SendEvent("up");
        }
        
        /// <summary>
        /// NextBtn_Dis
        /// </summary>
        public void NextBtn_Dis()
        {
            // "dis" matches States.Dis and is the state DisableNextButton selects.
            _nextBtn.StateMachine.SendEvent("dis");
        }
        
        /// <summary>
        /// PrevBtn_Up
        /// </summary>
        public void PrevBtn_Up()
        {
            _prevBtn.StateMachine.SendEvent("up");
        }
        
        /// <summary>
        /// PrevBtn_Dis
        /// </summary>
        public void PrevBtn_Dis()
        {
            _prevBtn.StateMachine.SendEvent("dis");
        }

        /// <summary>
        /// States.
        /// </summary>
        public static class States
        {
            /// <summary>
            /// Up
            /// </summary>
            public const string Up = "up";
            
            /// <summary>
            /// Page0
            /// </summary>
            public const string Page0 = "page0";
            
            /// <summary>
            /// Page1
            /// </summary>
            public const string Page1 = "page1";
            
            /// <summary>
            /// Page2
            /// </summary>
            public const string Page2 = "page2";
            
            /// <summary>
            /// Page3
            /// </summary>
            public const string Page3 = "page3";
            
            /// <summary>
            /// Page4
            /// </summary>
            public const string Page4 = "page4";
            
            /// <summary>
            /// Dis
            /// </summary>
            public const string Dis = "dis";
        }
        #pragma warning disable
        /// <summary>
        /// Node references assigned in InitializeComponents; every node except tutorialRoot is
        /// looked up beneath it.
        /// </summary>
        protected ProjectionBoundsNode _tutorialRoot;
        /// <summary>
        /// Returned by PagesHolder as the container the base class uses for pages.
        /// </summary>
        protected ControlNode _pagesPlaceholder;
        protected ButtonNode _closeBtn;
        /// <summary>
        /// Provides both PagesStateMachine and, through its child count, PagesCount.
        /// </summary>
        protected ControlNode _pages;
        protected ButtonNode _nextBtn;
        protected ButtonNode _prevBtn;

        /// <inheritdoc />
        protected override void InitializeComponents()
        {
            // tutorialRoot is found first because every later lookup searches under it.
            _tutorialRoot = _sceneObject.FindById<ProjectionBoundsNode>("tutorialRoot");
            _pagesPlaceholder = _tutorialRoot.FindById<ControlNode>("pagesPlaceholder");
            _closeBtn = _tutorialRoot.FindById<ButtonNode>("CloseBtn");
            _pages = _tutorialRoot.FindById<ControlNode>("pages");
            _nextBtn = _tutorialRoot.FindById<ButtonNode>("nextBtn");
            _prevBtn = _tutorialRoot.FindById<ButtonNode>("prevBtn");
            // Base initialization runs after all nodes are assigned, so the overridden properties
            // return real nodes if the base reads them during its setup.
            base.InitializeComponents();
        }
    }
}
