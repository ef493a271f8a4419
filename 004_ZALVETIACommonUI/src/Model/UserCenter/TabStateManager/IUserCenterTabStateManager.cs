namespace ZALVETIA.Common.Model.UserCenter.TabStateManager
{
    /// <summary>
    /// Interface type of the user center tab state manager.
    /// </summary>
    /// <typeparam name="T">Type of saved value.</typeparam>
    public interface IUserCenterTabStateManager<T>
    {
        /// <summary>
        /// Gets the current state of the user center tab.
        /// </summary>
        T TabState { get; }

        /// <summary>
        /// Save state of the user tab.
        /// </summary>
        /// <param name="value">State of the user center tab.</param>
        void SaveTabState(T value);
    }
}
