namespace Slots.Common.StagesBase
{
    using System;

    using Monosyne.Scene.V3;

    /// <summary>
    /// Represents the content of a view.
    /// </summary>
    public interface IContentView : IDisposable
    {
        /// <summary>
        /// Gets the content of the view.
        /// </summary>
        /// <value>The content of the view.</value>
        ContainerNode Content { get; }

        /// <summary>
        /// Triggered when the content is opened.
        /// </summary>
        event Action OnOpened;

        /// <summary>
        /// Opens the content.
        /// </summary>
        void Open();

        /// <summary>
        /// Closes the content.
        /// </summary>
        void Close();
    }
}
