namespace Slots.Common.UI.Slider
{
    using System;
    using System.Threading.Tasks;

    using Monosyne;
    using Monosyne.Scene.V3;

    /// <summary>
    /// Single element of the <see cref="Slider"/>.
    /// </summary>
    public interface ISliderElement : IDisposable
    {
        /// <summary>
        /// Called when initialization is complete.
        /// First argument contains reference to the slider element which is initialized.
        /// Second argument indicates if initialization was successful.
        /// </summary>
        event Action<ISliderElement, bool> OnInitializationComplete;

        /// <summary>
        /// Initializes this slider element.
        /// Calls <see cref="OnInitializationComplete"/> when finished.
        /// </summary>
        Task InitializeAsync();

        /// <summary>
        /// Determines if the slider element is initialized.
        /// </summary>
        /// <returns>
        /// True if initialized otherwise false.
        /// </returns>
        bool IsInitialized();

        /// <summary>
        /// Gets the real size of the UI content.
        /// </summary>
        /// <returns>
        /// Actual size of the UI content.
        /// </returns>
        Size GetSize();

        /// <summary>
        /// Resizes and rescales the element to fit into required size.
        /// </summary>
        /// <param name="size">
        /// Size into which the element should fit.
        /// </param>
        /// <param name="maxSize">
        /// Maximal size of the element.
        /// The element however should preserve its aspect ratio.
        /// </param>
        void FitToSize(Size size, Size maxSize);

        /// <summary>
        /// Sets absolute position of the element.
        /// </summary>
        /// <param name="position">
        /// The absolute position.
        /// </param>
        void SetPosition(Vector2D position);

        /// <summary>
        /// Gets UI content of the element.
        /// Used to attach it to the larger content.
        /// </summary>
        /// <returns>
        /// Abstract node of the UI content of the element.
        /// </returns>
        AbstractNode GetUiContent();

        /// <summary>
        /// Hides the element, i. e. sets Visible = false for it's orphan node.
        /// </summary>
        void Hide();
    }
}
