using Monosyne.Ext;

namespace ZALVETIA.Common.Managers.Inbox
{
    /// <summary>
    /// Описыавет типы подарков
    /// </summary>
    public enum CouponsGiftType
    {
        /// <summary>
        /// Обычная награда (для всех сценариев)
        /// </summary>
        Default = 1,

        /// <summary>
        /// Получение бесконечного пика в пакете
        /// </summary>
        Infinity = 77
    }
}
