/*
 * Contract for creating a controller from an Autofac container under a parent controller. Each
 * method returns an OperationResult. The Add variants yield the child controller's result, while
 * the Create variants yield the controller itself and accept a cancellation token. Optional
 * callbacks, view context, canvas, container and overlay settings all default to null.
 */
using Autofac;
using Core;
using Monosyne.Scene.V3;
using Slots.Common.StagesBase;
using System;
using System.Threading.Tasks;

namespace Slots.Common.Controllers
{
    /// <summary>
    /// Command that encapsulates logic for creating any controller using specified
    /// container builder (Autofac container).
    /// </summary>
    public interface ICreateControllerCommand
    {
        /// <summary>
        /// TController must produce a TResult, and that type becomes the payload of the returned
        /// OperationResult. parameters is passed through as a typed value, and prepareAction
        /// receives the typed controller.
        /// </summary>
        Task<OperationResult<TResult>> CreateAndAddControllerAsync<TController, TParameters, TResult>(
            ControllerBase thisController,
            TParameters parameters,
            Action<TController> prepareAction = null,
            Action addAction = null,
            IViewContext viewContext = null,
            ContainerNode canvas = null,
            IContainer container = null,
            OverlaySettings overlaySettings = null)
            where TController : ControllerWithResultBase<TResult>;

        /// <summary>
        /// Same as the overload above but without a parameters value.
        /// </summary>
        Task<OperationResult<TResult>> CreateAndAddControllerAsync<TController, TResult>(
            ControllerBase thisController,
            Action<TController> prepareAction = null,
            Action addAction = null,
            IViewContext viewContext = null,
            ContainerNode canvas = null,
            IContainer container = null,
            OverlaySettings overlaySettings = null)
            where TController : ControllerWithResultBase<TResult>;

        /// <summary>
        /// Returns the controller itself wrapped in OperationResult. This form takes no addAction
        /// or overlay settings, but it does take a cancellation token.
        /// </summary>
        Task<OperationResult<TController>> CreateControllerAsync<TController>(
            ControllerBase thisController,
            Action<TController> prepareAction = null,
            IViewContext viewContext = null,
            ContainerNode canvas = null,
            IContainer container = null,
            System.Threading.CancellationToken cancellationToken = default)
            where TController : ControllerBase;

        /// <summary>
        /// Same as the overload above, plus a typed parameters value.
        /// </summary>
        Task<OperationResult<TController>> CreateControllerAsync<TController, TParameters>(
            ControllerBase thisController,
            TParameters parameters,
            Action<TController> prepareAction = null,
            IViewContext viewContext = null,
            ContainerNode canvas = null,
            IContainer container = null,
            System.Threading.CancellationToken cancellationToken = default)
            where TController : ControllerBase;
    }
}
