namespace ZALVETIA.Common.UserInterface.Widgets.RadioButton
{
    /// <summary>
    /// An item of a radio button group: its data and whether it is the selected one.
    /// </summary>
    public class RadioButtonItem<T>
    {
        public T Data { get; }

        public bool IsSelected { get; set; }

        public RadioButtonItem(T data, bool isSelected = false)
        {
            Data = data;
            IsSelected = isSelected;
        }
    }
}
