/*
 * Three bonus type markers. Slot369BonusPopupController passes the Type string to the popup
 * factory when it creates its popup.
 */
namespace TelmeRia.Slot.Slot.Slot369.Features.BarnBonus
{
    public class Slot369BarnBonusType : ISlot369BonusType
    {
        public string Type => "barn_popup";
    }

    public class Slot369HeftyHenBonusType : ISlot369BonusType
    {
        public string Type => "heftyhen_popup";
    }

    public class Slot369WinMillBonusType : ISlot369BonusType
    {
        public string Type => "windmill_popup";
    }
}
