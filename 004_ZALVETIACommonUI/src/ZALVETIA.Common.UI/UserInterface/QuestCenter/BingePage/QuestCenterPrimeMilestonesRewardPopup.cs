/*
 * Drives a paged reward popup. InitializeComponents resolves the popup, the close, previous and
 * next buttons, and the items layout inside quantityOfItems. OnInitialize turns the three button
 * clicks into the LeftButtonClicked, RightButtonClicked and CloseClicked events without acting on
 * them itself. Callers fill ContentHolder, size the canvas with SetCanvasItemCapacity and enable
 * or disable the arrows with UpdateLeftButtonState and UpdateRightButtonState. Close is overridden
 * to do nothing, so the popup closes only through CloseWithAnimationAsync, which sends hide first.
 */
namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.BingePage
{
    using System;
    using System.Threading.Tasks;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Scene.Resources;
    using ZALVETIA.Common.UI.UserInterface.Popups;

    [SceneResource("QuestCenter/PrimeMilestonesRewardPopup/scene.object")]
    public class QuestCenterPrimeMilestonesRewardPopup : PopupV3Layout<Monosyne.Unit>
    {
        /// <summary>
        /// Event names for the popup, the buttons and the quantity node; the methods below send
        /// matching literals rather than these constants.
        /// </summary>
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
            public const string Over = "over";
            public const string One = "one";
            public const string Two = "two";
            public const string Three = "three";
            public const string FourOrMore = "four_or_more";
            public const string Dis = "dis";
        }

        public LinearLayoutGroupNode ContentHolder => _itemsHolder;

        public QuestCenterPrimeMilestonesRewardPopup(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Raised from the button handlers with ?.Invoke, so a click with no subscriber does
        /// nothing.
        /// </summary>
        public event Action LeftButtonClicked;
        public event Action RightButtonClicked;
        public event Action CloseClicked;

        protected ControlNode _popup;

        protected ButtonNode _closeBtn;

        protected ControlNode _quantityOfItems;

        protected ButtonNode _prevBtn;

        protected ButtonNode _nextBtn;

        protected LinearLayoutGroupNode _itemsHolder;

        protected override void OnInitialize()
        {
            base.OnInitialize();
            
            _prevBtn.Clicked += delegate { LeftButtonClicked?.Invoke(); };
            _nextBtn.Clicked += delegate { RightButtonClicked?.Invoke(); };
            _closeBtn.Clicked += () => CloseClicked?.Invoke();
        }

        /// <summary>
        /// Only 1, 2 and 3 have their own states; every other value, including 0, negatives and 7,
        /// falls through to four_or_more.
        /// </summary>
        public void SetCanvasItemCapacity(int count)
        {
            switch (count)
            {
                case 1: QuantityOfItems_One(); break;
                case 2: QuantityOfItems_Two(); break;
                case 3: QuantityOfItems_Three(); break;
                default: QuantityOfItems_FourOrMore(); break;
            }
        }
        
        /// <summary>
        /// true sends up and false sends dis; the hide event for this arrow is never sent from
        /// here.
        /// </summary>
        public void UpdateLeftButtonState(bool isVisible)
        {
            if (isVisible)
            {
                PrevBtn_Up();
                return;
            }
            PrevBtn_Dis();
        }

        public void UpdateRightButtonState(bool isVisible)
        {
            if (isVisible)
            {
                NextBtn_Up();
                return;
            }
            NextBtn_Dis();
        }

        /// <summary>
        /// Returns true without closing the popup or raising CloseClicked.
        /// </summary>
        public override bool OnNavigateBack()
        {
            return true;
        }

        /// <summary>
        /// Left empty so that any call to Close, whether from callers or from the base class
        /// through virtual dispatch, has no effect. The close button itself only raises
        /// CloseClicked.
        /// </summary>
        public override void Close()
        {
        }
        
        /// <summary>
        /// Awaits the task returned by posting hide to the popup node, then calls base.Close
        /// directly, which bypasses the empty override. If that task faults or is cancelled,
        /// base.Close is never reached.
        /// </summary>
        public async Task CloseWithAnimationAsync()
        {
            await _popup.PostStateMachineEventAsync("hide");
            
            base.Close();
        }

        public void Popup_Show()
        {
            _popup.StateMachine.SendEvent("show");
        }

        public void Popup_Hide()
        {
            _popup.StateMachine.SendEvent("hide");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }

        public void CloseBtn_Over()
        {
            _closeBtn.StateMachine.SendEvent("over");
        }

        public void QuantityOfItems_One()
        {
            _quantityOfItems.StateMachine.SendEvent("one");
        }

        public void QuantityOfItems_Two()
        {
            _quantityOfItems.StateMachine.SendEvent("two");
        }

        public void QuantityOfItems_Three()
        {
            _quantityOfItems.StateMachine.SendEvent("three");
        }

        public void QuantityOfItems_FourOrMore()
        {
            _quantityOfItems.StateMachine.SendEvent("four_or_more");
        }

        public void PrevBtn_Up()
        {
            _prevBtn.StateMachine.SendEvent("up");
        }

        public void PrevBtn_Dis()
        {
            _prevBtn.StateMachine.SendEvent("dis");
        }

        public void PrevBtn_Hide()
        {
            _prevBtn.StateMachine.SendEvent("hide");
        }

        public void NextBtn_Up()
        {
            _nextBtn.StateMachine.SendEvent("up");
        }

        public void NextBtn_Dis()
        {
            _nextBtn.StateMachine.SendEvent("dis");
        }

        public void NextBtn_Hide()
        {
            _nextBtn.StateMachine.SendEvent("hide");
        }

        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _closeBtn = _popup.FindById<ButtonNode>("CloseBtn");
            _quantityOfItems = _popup.FindById<ControlNode>("quantityOfItems");
            _prevBtn = _popup.FindById<ButtonNode>("prevBtn");
            _nextBtn = _popup.FindById<ButtonNode>("nextBtn");
            // itemsHolder sits inside quantityOfItems, so that node must be found first; the other
            // nodes are searched under popup.
            _itemsHolder = _quantityOfItems.FindById<LinearLayoutGroupNode>("itemsHolder");

            base.InitializeComponents();
        }
    }
}
