namespace TelmeRia.Shared.Slot.BuyBonus.Button
{
    /// <summary>
    /// Контроллер для отображения и скрытия главной кнопки BuyBonus
    /// </summary>
    public interface IBuyBonusButtonVisibilityController
    {
        void ShowButton();

        void HideButton();
    }
}
