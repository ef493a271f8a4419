using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.Pet
{
    /// <summary>
    /// Данные о типе акссессуара
    /// </summary>
    public enum PetAccessoryType
    {
        /// <summary>
        /// Аватарка (тело) питомца
        /// </summary>
        [Value("PET_BODY")]
        Body = 0,

        /// <summary>
        /// Фон для питомца
        /// </summary>
        [Value("PET_BACKGROUND")]
        Background = 1,
    }
}
