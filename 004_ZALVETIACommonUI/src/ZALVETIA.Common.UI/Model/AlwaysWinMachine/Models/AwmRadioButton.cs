/*
 * Wraps a scene placeholder and an integer Value with two callbacks, so a radio group can check or
 * uncheck this item through CheckButton and UncheckButton.
 */
using Monosyne.Scene.V3;
namespace ZALVETIA.Common.Model.AlwaysWinMachine.Models
{
    public class AwmRadioButton
    {
        public ControlNode ItemPlacholder { get; }
        public int Value { get; set; }
        private event System.Action CheckItem;
        private event System.Action UncheckItem;

        public AwmRadioButton(ControlNode placeholder, System.Action checkAction, System.Action uncheckAction)
        {
            ItemPlacholder = placeholder;
            CheckItem = checkAction;
            UncheckItem = uncheckAction;
        }

        public void CheckButton()
        {
            // The null-conditional call makes a null callback from the constructor a no-op.
            CheckItem?.Invoke();
        }

        public void UncheckButton()
        {
            UncheckItem?.Invoke();
        }
    }
}
