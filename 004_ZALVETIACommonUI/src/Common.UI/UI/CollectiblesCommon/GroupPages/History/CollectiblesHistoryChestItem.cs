/*
 * Drives one expandable row in the recent-chests history list. InitializeComponents finds the
 * row's nodes, and OnInitialize wires the show, hide and arrow buttons and records the collapsed
 * and expanded heights; the setters fill in the name, date, time, trigger and spares text.
 * SetItems later hands in a horizontal scroll area of cards, which the arrows page through three
 * items at a time, while SetArrowsState enables or disables each arrow from the scroll offset.
 * When details are shown or hidden through the buttons, the row is resized and OnSizeChanged is
 * raised for the owner.
 */
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Helpers;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.Collectibles;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.History
{
    [NotUniquePerMoment(10)]
    [SceneResource("CollectiblesCommon/RecentChests/historyElement.object")]
    public class CollectiblesHistoryChestItem : LayoutElementUiControl
    {
        public static class States
        {
            public const string Close = "close";
            public const string Open = "open";
            public const string SparesLine = "sparesLine";
            public const string SparesWithoutLine = "sparesWithoutLine";
            public const string ShowBtnState = "showBtnState";
            public const string HideBtnState = "hideBtnState";
            public const string Up = "up";
            public const string Disabled = "disabled";
        }

        /// <summary>
        /// Stays null until SetItems runs; the arrow handlers, GetItemWidth and SetArrowsState all
        /// dereference it, so they need SetItems to have been called first.
        /// </summary>
        private ScrollAreaNode _cardsObject = null;

        protected ControlNode _historyElementsStates;
        protected ContainerNode _chestHolder;
        protected MultilineBitmapTextNode _nameText;
        protected BitmapTextNode _dateText;
        protected BitmapTextNode _timeText;
        protected BitmapTextNode _triggerTypeText;
        protected ControlNode _spareTxt;
        protected ControlNode _chestButton;
        protected ContainerNode _itemsMenu;
        protected BitmapTextNode _sparesTxt;
        protected BitmapTextNode _sparesNum;
        protected ButtonNode _showBtn;
        protected ButtonNode _hideBtn;
        protected MultiMaskTextureNode _itemsMask;
        protected ButtonNode _rightArrowBtn;
        protected ButtonNode _leftArrowBtn;
        protected LinearLayoutGroupNode _itemsHolder;

        /// <summary>
        /// Raised only from the show and hide button handlers; calling ShowDetails or HideDetails
        /// directly resizes the row without raising it.
        /// </summary>
        public event Action<CollectiblesHistoryChestItem> OnSizeChanged;

        public LinearLayoutGroupNode ItemsHolder => _itemsHolder;

        public ContainerNode ChestHolder => _chestHolder;
        public ControlNode Element { get; private set; }

        /// <summary>
        /// Both are fixed in OnInitialize: MinSize is the element height at that moment, and
        /// MaxSize adds the items menu height, e.g. 120 + 200 = 320.
        /// </summary>
        public int MinSize { get; private set; }
        public int MaxSize { get; private set; }

        public bool IsDetailed { get; private set; }

        public int ChestNumber { get; set; }
        public string ChestName { set { _nameText.TextRenderer.Text = value; } }
        /// <summary>
        /// A positive value writes the number, picks the label by count (1 gives "Spare", 4 gives
        /// "Spares") and switches to the line state; zero or a negative value only switches to the
        /// state without the line and leaves the old text in place.
        /// </summary>
        public int Spares { set
            {
                if (value > 0)
                {
                    _sparesNum.TextRenderer.Number = value;
                    _sparesTxt.TextRenderer.Text = value > 1 ? "Spares": "Spare";
                    this.SpareTxt_SparesLine();
                    return;
                }

                this.SpareTxt_SparesWithoutLine();
            } }
        public string TriggerType { set { _triggerTypeText.TextRenderer.Text = value; } }
        public string Date { set { _dateText.TextRenderer.Text = value; } }
        public string Time { set { _timeText.TextRenderer.Text = value; } }

        public CollectiblesHistoryChestItem(BoundsLayoutElementNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _showBtn.Clicked += ShowBtnOnClicked;
            _hideBtn.Clicked += HideBtnOnClicked;
            _rightArrowBtn.Clicked += this.ScrollItemsRight;
            _leftArrowBtn.Clicked += this.ScrollItemsLeft;
            Element = _historyElementsStates;
            MinSize = Element.BoundingRect.Height;
            MaxSize = Element.BoundingRect.Height + _itemsMenu.BoundingRect.Height;
            // The control's own bounds mirror the element so that the surrounding layout sizes the
            // row by it; Expand and Collapse repeat this copy after they change the height.
            this.BoundingRect = this.Element.BoundingRect;
        }

        private void ScrollItemsRight()
        {
            int itemWidth = GetItemWidth();

            // Pages forward three items from the item boundary at or left of the offset. With
            // itemWidth 100 and offset 250, (int)2.5 is 2, giving 200 + 300 = 500; with content
            // 900 wide and holder 500, the end limit is 400, so it scrolls to 400.
            float willMoveTo = ((int) (_cardsObject.ContentOffset.X / itemWidth)) * itemWidth + itemWidth *3;
            if (willMoveTo > _cardsObject.ContentSize.Width - _itemsHolder.BoundingRect.Width)
            {
                willMoveTo = _cardsObject.ContentSize.Width - _itemsHolder.BoundingRect.Width;
            }
            _cardsObject.ScrollTo(new Vector2D(willMoveTo, 0));
        }

        private void ScrollItemsLeft()
        {
            int itemWidth = GetItemWidth();
            // The offset is rounded up to an item boundary before stepping back three items. With
            // itemWidth 100, offset 250 gives ceil(2.5) = 3, so 300 - 300 = 0; offset 450 gives
            // 500 - 300 = 200; any result below 0 is clamped to 0.
            float willMoveTo = (((int)Math.Ceiling((_cardsObject.ContentOffset.X / itemWidth))) * itemWidth) - itemWidth * 3;
            if (willMoveTo < 0)
            {
                willMoveTo = 0;
            }
            _cardsObject.ScrollTo(new Vector2D(willMoveTo, 0));
        }

        /// <summary>
        /// Takes the first child of the scroll area's first child as a sample card and adds the
        /// widths of its first one or two children, e.g. 80 + 20 = 100; it expects that nesting to
        /// exist and treats every item as having the same width.
        /// </summary>
        private int GetItemWidth()
        {
            int width = 0;
            var lotChild = _cardsObject.Children[0].Children[0];
            width += lotChild.Children[0].BoundingRect.Width;
            if (lotChild.Children.Count>1)
            {
                width +=  lotChild.Children[1].BoundingRect.Width;
            }
            return width;
        }

        private void Expand()
        {
            Element.BoundingRect.Height = MaxSize;
            this.BoundingRect = this.Element.BoundingRect;
        }

        private void Collapse()
        {
            Element.BoundingRect.Height = MinSize;
            this.BoundingRect = this.Element.BoundingRect;
        }

        public void ShowDetails()
        {
            IsDetailed = true;
            Expand();
            ChestButton_HideBtnState();
            this.HistoryElementsStates_Open();
        }

        public void HideDetails()
        {
            IsDetailed = false;
            Collapse();
            ChestButton_ShowBtnState();
            this.HistoryElementsStates_Close();
        }

        private void ShowBtnOnClicked()
        {
            ShowDetails();
            OnSizeChanged?.Invoke(this);
        }

        private void HideBtnOnClicked()
        {
            HideDetails();
            OnSizeChanged?.Invoke(this);
        }

        /// <summary>
        /// Unsubscribes from the previous scroll area first, so a row that gets a new card set
        /// neither keeps handlers on the old area nor adds them twice.
        /// </summary>
        public void SetItems(ScrollAreaNode cardsObject)
        {
            if (_cardsObject != null)
            {
                _cardsObject.ScrollToBehaviour.ScrollFinished -=SetArrowsState;
                _cardsObject.ScrollBehaviour.ScrollFinished -= SetArrowsState;
            }
            _cardsObject = cardsObject;

            // Listening to both behaviours refreshes the arrows after the arrows' own ScrollTo
            // calls and also after the other scroll behaviour finishes.
            _cardsObject.ScrollToBehaviour.ScrollFinished += SetArrowsState;
            _cardsObject.ScrollBehaviour.ScrollFinished += SetArrowsState;

            // Arrows are shown again first, so a row that earlier held a short set is reset. When
            // the holder is at least as wide as the content, the cards are centred (holder 600 and
            // content 400 give PositionX 100) and both arrows are hidden.
            _rightArrowBtn.Hidden=_leftArrowBtn.Hidden = false;
            if (_itemsHolder.BoundingRect.Width >= cardsObject.ContentSize.Width)
            {
                _cardsObject.TransformModel.PositionX = (_itemsHolder.BoundingRect.Width - cardsObject.ContentSize.Width) / 2;
                _rightArrowBtn.Hidden = _leftArrowBtn.Hidden = true;
            }

            _itemsHolder.SetSingleChild(_cardsObject);
            SetArrowsState();
        }

        /// <summary>
        /// The left arrow is disabled at the start, where the truncated offset is 0 or less; the
        /// right arrow is disabled once offset plus holder width reaches the content width, e.g.
        /// 400 + 500 - 900 = 0.
        /// </summary>
        private void SetArrowsState()
        {
            if ((int)_cardsObject.ContentOffset.X <= 0)
            {
                this.LeftArrowBtn_Disabled();
            }
            else
            {
                this.LeftArrowBtn_Up();
            }

            if ((int)_cardsObject.ContentOffset.X + _itemsHolder.BoundingRect.Width - _cardsObject.ContentSize.Width >= 0)
            {
                this.RightArrowBtn_Disabled();
            }
            else
            {
                this.RightArrowBtn_Up();
            }
        }

        public void HistoryElementsStates_Close()
        {
            _historyElementsStates.StateMachine.SendEvent("close");
        }

        public void HistoryElementsStates_Open()
        {
            _historyElementsStates.StateMachine.SendEvent("open");
        }

        public void SpareTxt_SparesLine()
        {
            _spareTxt.StateMachine.SendEvent("sparesLine");
        }

        public void SpareTxt_SparesWithoutLine()
        {
            _spareTxt.StateMachine.SendEvent("sparesWithoutLine");
        }

        public void ChestButton_ShowBtnState()
        {
            _chestButton.StateMachine.SendEvent("showBtnState");
        }

        public void ChestButton_HideBtnState()
        {
            _chestButton.StateMachine.SendEvent("hideBtnState");
        }

        public void ShowBtn_Up()
        {
            _showBtn.StateMachine.SendEvent("up");
        }

        public void HideBtn_Up()
        {
            _hideBtn.StateMachine.SendEvent("up");
        }

        public void RightArrowBtn_Up()
        {
            _rightArrowBtn.StateMachine.SendEvent("up");
        }

        public void RightArrowBtn_Disabled()
        {
            _rightArrowBtn.StateMachine.SendEvent("disabled");
        }

        public void LeftArrowBtn_Up()
        {
            _leftArrowBtn.StateMachine.SendEvent("up");
        }

        public void LeftArrowBtn_Disabled()
        {
            _leftArrowBtn.StateMachine.SendEvent("disabled");
        }

        /// <summary>
        /// Lookups are scoped down the hierarchy, with itemsHolder found inside the mask under
        /// itemsMenu. OnInitialize reads several of these nodes, so they must be found first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _historyElementsStates = _sceneObject.FindById<ControlNode>("historyElementsStates");
            _chestHolder = _historyElementsStates.FindById<ContainerNode>("chestHolder");
            _nameText = _historyElementsStates.FindById<MultilineBitmapTextNode>("nameText");
            _dateText = _historyElementsStates.FindById<BitmapTextNode>("dateText");
            _timeText = _historyElementsStates.FindById<BitmapTextNode>("timeText");
            _triggerTypeText = _historyElementsStates.FindById<BitmapTextNode>("triggerTypeText");
            _spareTxt = _historyElementsStates.FindById<ControlNode>("spareTxt");
            _chestButton = _historyElementsStates.FindById<ControlNode>("chestButton");
            _itemsMenu = _historyElementsStates.FindById<ContainerNode>("itemsMenu");
            _sparesTxt = _spareTxt.FindById<BitmapTextNode>("sparesTxt");
            _sparesNum = _spareTxt.FindById<BitmapTextNode>("sparesNum");
            _showBtn = _chestButton.FindById<ButtonNode>("showBtn");
            _hideBtn = _chestButton.FindById<ButtonNode>("hideBtn");
            _itemsMask = _itemsMenu.FindById<MultiMaskTextureNode>("itemsMask");
            _rightArrowBtn = _itemsMenu.FindById<ButtonNode>("rightArrowBtn");
            _leftArrowBtn = _itemsMenu.FindById<ButtonNode>("leftArrowBtn");
            _itemsHolder = _itemsMask.FindById<LinearLayoutGroupNode>("itemsHolder");

            base.InitializeComponents();
        }
    }
}
