/*
 * Creates UiControl subtypes from attribute values, asynchronously, either initialized or only
 * created, and optionally with a cancellation token or a holder.
 */
namespace Slots.Common.Screen
{
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne.Layouts;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;

    public interface IUiControlFactory
    {
        Task<T> CreateAndInitializeAsync<T>(params object[] attributeValues)
            where T : UiControl;

        /// <summary>
        /// The token comes before the params array because params must be last. A call whose first
        /// argument is a ContainerNode or LinearLayoutGroupNode binds to a holder overload, since
        /// that exact type beats object.
        /// </summary>
        Task<T> CreateAndInitializeAsync<T>(CancellationToken token, params object[] attributeValues)
            where T : UiControl;

        Task<T> CreateAndInitializeAsync<T>(ContainerNode holder, params object[] attributeValues)
            where T : UiControl;

        /// <summary>
        /// This holder overload also requires T to implement ILayoutElementHolder.
        /// </summary>
        Task<T> CreateAndInitializeAsync<T>(LinearLayoutGroupNode holder, params object[] attributeValues)
            where T : UiControl, ILayoutElementHolder;

        Task<T> CreateAsync<T>(params object[] attributeValues)
            where T : UiControl;

        /// <summary>
        /// Marked Obsolete, so each call compiles with a warning that points to the Async
        /// overloads.
        /// </summary>
        [System.Obsolete("Use Async override")]
        T CreateAndInitialize<T>(params object[] attributeValues)
            where T : UiControl;
    }
}
