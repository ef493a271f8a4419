/*
 * Manages one expandable row in the recent-chest history list. InitializeComponents resolves the
 * named nodes under the history element state node. OnInitialize then wires the show and hide
 * buttons and copies that node's bounds into Height and BoundingRect. The text setters write
 * straight to label nodes, and SetItems places a scroll area of cards into the card holder. A
 * click on show or hide sets IsDetailed, swaps the button state and opens or closes the row, then
 * raises OnSizeChanged; calling ShowDetails or HideDetails directly does not raise it.
 */
using System;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.History
{
    [NotUniquePerMomentAttribute(10)]
    [SceneResource(@"GenericAlbum/RecentChests/historyElement.object")]
    public class GenericAlbumHistoryChestItem : LayoutElementUiControl
    {
        public static class States
        {
            public const string Close = "close";
            public const string Open = "open";
            public const string ShowBtnState = "showBtnState";
            public const string HideBtnState = "hideBtnState";
            public const string Up = "up";
        }

        #region Controls (Components)

        protected ControlNode _historyElementsStates;
        protected LinearLayoutGroupNode _chestHolder;
        protected BitmapTextNode _nameText;
        protected BitmapTextNode _triggerTypeText;
        protected BitmapTextNode _dateText;
        protected BitmapTextNode _timeText;
        protected ControlNode _chestButton;
        protected ContainerNode _cardItem;
        protected ButtonNode _showBtn;
        protected ButtonNode _hideBtn;
        protected ContainerNode _cardItemHolder;
        #endregion

        /// <summary>
        /// Raised only from the two button handlers, after the detail state has changed, with this
        /// row as the argument.
        /// </summary>
        public event Action<GenericAlbumHistoryChestItem> OnSizeChanged;

        public ContainerNode ItemsHolder => _cardItemHolder;

        public ContainerNode ChestHolder => _chestHolder;

        public ControlNode Element { get; private set; }

        /// <summary>
        /// Captured once in OnInitialize from the state node's bounds; nothing here updates it when
        /// the row opens or closes.
        /// </summary>
        public int Height { get; private set; }

        public bool IsDetailed { get; private set; }

        public int ChestNumber { get; set; }

        /// <summary>
        /// Write-only: this setter and the three below pass the value straight to their text nodes,
        /// so it is never stored here and cannot be read back.
        /// </summary>
        public string ChestName
        {
            set => _nameText.ChangeText(value);
        }

        public string Date
        {
            set => _dateText.ChangeText(value);
        }

        public string Time
        {
            set => _timeText.ChangeText(value);
        }

        public string TriggerType
        {
            set => _triggerTypeText.ChangeText(value);
        }

        public GenericAlbumHistoryChestItem(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Needs _showBtn, _hideBtn and _historyElementsStates already resolved by
        /// InitializeComponents, since it subscribes to them and reads their bounds.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _showBtn.Clicked += ShowBtnOnClicked;
            _hideBtn.Clicked += HideBtnOnClicked;

            Element = _historyElementsStates;
            Height = Element.BoundingRect.Height;
            // Makes the layout element report the same bounds as the inner state node that holds
            // the visible row.
            BoundingRect = Element.BoundingRect;
        }

        public void SetItems(ScrollAreaNode cardsObject)
        {
            // Cards are centred only when they fit. For example, a holder width of 600 and a
            // content width of 400 give PositionX = (600 - 400) / 2 = 100. Wider content keeps its
            // existing X.
            if (_cardItemHolder.BoundingRect.Width >= cardsObject.ContentSize.Width)
            {
                cardsObject.TransformModel.PositionX = (_cardItemHolder.BoundingRect.Width - cardsObject.ContentSize.Width) / 2f;
            }
            // Replaces any earlier child using Destroy mode, so each call leaves the new scroll
            // area as the holder's single child.
            _cardItemHolder.SetSingleChild(cardsObject, ComponentRemoveMode.Destroy);
        }

        public void ShowDetails()
        {
            IsDetailed = true;
            ChestButton_HideBtnState();
            HistoryElementsStates_Open();
        }

        public void HideDetails()
        {
            IsDetailed = false;
            ChestButton_ShowBtnState();
            HistoryElementsStates_Close();
        }

        void ShowBtnOnClicked()
        {
            ShowDetails();
            OnSizeChanged?.Invoke(this);
        }

        void HideBtnOnClicked()
        {
            HideDetails();
            OnSizeChanged?.Invoke(this);
        }

        /// <summary>
        /// Unsubscribes only when disposing explicitly, removing the same two handlers that
        /// OnInitialize added.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _showBtn.Clicked -= ShowBtnOnClicked;
                _hideBtn.Clicked -= HideBtnOnClicked;
            }
            base.Dispose(disposing);
        }

        public void HistoryElementsStates_Close() => _historyElementsStates.StateMachine.SendEvent(States.Close);

        public void HistoryElementsStates_Open() => _historyElementsStates.StateMachine.SendEvent(States.Open);

        public void ChestButton_ShowBtnState() => _chestButton.StateMachine.SendEvent(States.ShowBtnState);

        public void ChestButton_HideBtnState() => _chestButton.StateMachine.SendEvent(States.HideBtnState);

        public void ShowBtn_Up() => _showBtn.StateMachine.SendEvent(States.Up);

        public void HideBtn_Up() => _hideBtn.StateMachine.SendEvent(States.Up);

        /// <summary>
        /// The show and hide buttons are found under chestButton and the card holder under
        /// cardItem, so those parents must be resolved first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _historyElementsStates = _sceneObject.FindById<ControlNode>("historyElementsStates");
            _chestHolder = _historyElementsStates.FindById<LinearLayoutGroupNode>("chestHolder");
            _nameText = _historyElementsStates.FindById<BitmapTextNode>("nameText");
            _triggerTypeText = _historyElementsStates.FindById<BitmapTextNode>("triggerTypeText");
            _dateText = _historyElementsStates.FindById<BitmapTextNode>("dateText");
            _timeText = _historyElementsStates.FindById<BitmapTextNode>("timeText");
            _chestButton = _historyElementsStates.FindById<ControlNode>("chestButton");
            _cardItem = _historyElementsStates.FindById<ContainerNode>("cardItem");
            _showBtn = _chestButton.FindById<ButtonNode>("showBtn");
            _hideBtn = _chestButton.FindById<ButtonNode>("hideBtn");
            _cardItemHolder = _cardItem.FindById<ContainerNode>("cardItemHolder");

            base.InitializeComponents();
        }
    }
}
