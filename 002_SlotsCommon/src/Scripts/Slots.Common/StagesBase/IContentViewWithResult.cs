namespace Slots.Common.StagesBase
{
    using System;


    /// <summary>
    /// An extension of the <see cref="IContentView"/> interface, with the only difference that closing of the content will end up with passing the result to the subscribers.
    /// </summary>
    /// <typeparam name="T">The type of the result passed when closing the content.</typeparam>
    public interface IContentViewWithResult<T> : IContentView
    {
        /// <summary>
        /// This flag decides if content should dispose all of its resources
        /// after it's been closed.
        /// Should be set to True only if popup is created specifically for passed instance
        /// when CreatePopup is called.
        /// </summary>
        /// <value><c>true</c> if content should dispose after close; otherwise, <c>false</c>.</value>
        bool AutoDisposeAfterClose { get; }

        /// <summary>
        /// Triggered when the content is closed.
        /// </summary>
        event System.Action<T> OnClosed;

        /// <summary>
        /// Closes the content and triggers the <see cref="OnClosed"/> passing the <paramref name="result"/>.
        /// </summary>
        /// <param name="result">Signals if the content was closed due to completion of its function. Hitting of OK button on the notice will result in this value being true, and AbortPopup
        /// will post a false value into the completion event. The latter case can also be triggered by closing a popup with a close button.</param>
        void Close(T result);
    }
}
