/*
 * Collects a canvas, a view context and modifiers for one controller, then builds it. BuildAsync
 * sets the canvas and context first, then runs the modifiers in the order Set added them, so a
 * modifier sees, and can replace, what the builder set. Initialization comes last, so
 * OnInitializeAsync sees every setting.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Slots.Common.StagesBase;

namespace Slots.Common.Controllers
{
    /// <summary>
    /// Builds one controller (ControllerFactory): makes it, gives it the canvas and view context asked for, applies
    /// the modifiers and initializes it; the caller starts it.
    /// </summary>
    public class ControllerBuilder<T> : IControllerBuilder<T> where T : ControllerBase
    {
        private readonly Func<T> _create;
        private readonly List<Action<T>> _modifiers = new List<Action<T>>();
        private ContainerNode _canvas;
        private IViewContext _viewContext;

        public ControllerBuilder(Func<T> create)
        {
            _create = create;
        }

        /// <summary>
        /// Each call runs the create function again. A null canvas or context leaves the
        /// controller's own value.
        /// </summary>
        public async Task<T> BuildAsync()
        {
            var controller = _create();
            if (_canvas != null)
            {
                controller.Canvas = _canvas;
            }

            if (_viewContext != null)
            {
                controller.ViewContext = _viewContext;
            }

            foreach (var modifier in _modifiers)
            {
                modifier(controller);
            }

            // Initialization cannot be cancelled from here.
            await controller.InitializeAsync(CancellationToken.None);
            return controller;
        }

        public IControllerBuilder<T> Set(Action<T> modifier)
        {
            _modifiers.Add(modifier);
            return this;
        }

        /// <summary>
        /// A later call replaces the earlier canvas; the same holds for WithContext.
        /// </summary>
        public IControllerBuilder<T> WithCanvas(ContainerNode canvas)
        {
            _canvas = canvas;
            return this;
        }

        public IControllerBuilder<T> WithContext(IViewContext viewContext)
        {
            _viewContext = viewContext;
            return this;
        }
    }
}
