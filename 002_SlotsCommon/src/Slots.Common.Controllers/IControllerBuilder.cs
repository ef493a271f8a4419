/*
 * Fluent setup of a controller before it is built: each Set or With call returns a builder, and
 * BuildAsync produces the controller.
 */
using Autofac;
using Monosyne.Scene.V3;
using Slots.Common.StagesBase;
using System;
using System.Threading.Tasks;

namespace Slots.Common.Controllers
{
    /// <summary>
    /// Builds controller. 
    /// </summary>
    public interface IControllerBuilder<T> where T : ControllerBase
    {
        Task<T> BuildAsync();

        IControllerBuilder<T> Set(Action<T> modifier);

        IControllerBuilder<T> WithCanvas(ContainerNode canvas);

        IControllerBuilder<T> WithContext(IViewContext viewContext);
    }
}
