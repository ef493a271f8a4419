namespace Slots.Common
{
    /// <summary>
    /// Описыавет тип приложения
    /// </summary>
    public enum AppStartType
    {
        /// <summary>
        /// Новая инсталяция
        /// </summary>
        NewInstall,

        /// <summary>
        /// Переход на новую версию
        /// </summary>
        NewVersion,

        /// <summary>
        /// Обычный старт
        /// </summary>
        Regular
    }

    #region FolderType

    /// <summary>
    /// Folder type
    /// </summary>
    public enum FolderType
    {
        /// <summary>
        /// Personal settings
        /// </summary>
        Personal = 0,
        /// <summary>
        /// Application settings
        /// </summary>
        Application = 1
    }
    #endregion
}
