using Monosyne.Scene.V3;

namespace Slots.Common
{
    /// <summary>
    /// Описывает часть интерфейса с возможностями контроля состояния UltraBet
    /// </summary>
    public interface IUltraBetFooter
    {
        ContainerNode UltraBetLabelHolder { get; }
        ContainerNode UltraBetTooltipHolder { get; }
        void DisplayUltraBetText();
        void HideUltraBetText();
        void DisplayUltraBetSpinButtonElectricity();
        void HideUltraBetSpinButtonElectricity();
    }
}
