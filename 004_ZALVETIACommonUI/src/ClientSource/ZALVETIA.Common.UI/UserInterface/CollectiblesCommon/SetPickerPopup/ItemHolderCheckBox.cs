namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.SetPickerPopup
{
    using System;
    using Monosyne.Scene.V3.Widgets;

    /// <summary>
    /// 	Represents joker box with description and a item box with checkbox.
    /// </summary>
    public class ItemHolderCheckBox : IDisposable
    {
        private readonly Action<int> _clickAction;

        /// <summary>
        /// Gets the checkbox node.
        /// </summary>
        public CheckBoxNode CheckBox { get; }

        /// <summary>
        /// Gets the id of the referenced card.
        /// </summary>
        public int ItemId { get; }

        /// <summary>
        /// Gets a value indicating whether selected.
        /// </summary>
        public bool IsChecked => CheckBox.Checked;

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemHolderCheckBox"/> class.
        /// </summary>
        /// <param name="checkBox">Checkbox node.</param>
        /// <param name="itemId">Id of the card this item references</param>
        /// <param name="clickAction"> Action to take when card is clicked, we pass the id of the item we just clicked on, you might not need it, but just in case</param>
        public ItemHolderCheckBox(CheckBoxNode checkBox, int itemId, Action<int> clickAction)
        {
            CheckBox = checkBox;
            ItemId = itemId;
            _clickAction = clickAction;

            CheckBox.Clicked += OnClicked;
        }

        private void OnClicked()
        {
            _clickAction?.Invoke(ItemId);
        }

        /// <summary>
        /// Changes the state of the checkbox without invoking its click event.
        /// </summary>
        public void ChangeState(bool state)
        {
            CheckBox.Checked = state;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            if (CheckBox != null)
                CheckBox.Clicked -= OnClicked;

        }
    }
}
