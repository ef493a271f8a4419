namespace TelmeRia.Shared.Slot.BuyBonus.PurchasePopup
{
    /// <summary>
    ///     Интерфейс для параметров BuyBonus для управления тайминга анимации
    /// </summary>
    public interface IBuyBonusConfig
    {
        int LightShowDelay { get; }

        int WinDelay { get; }
    }
}
