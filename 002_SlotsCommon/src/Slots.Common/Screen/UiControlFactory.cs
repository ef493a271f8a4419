/*
 * Builds UI controls by reflection. Create reads the control type's resource attribute to get a
 * scene path, picks the public constructor with the most parameters, and fills each parameter in
 * one of four ways: a loaded scene node, a given value of matching type, a parameter default, or a
 * container service. The initializing overloads then look the control's nodes up and call
 * Initialize, while CreateAsync stops after construction. The async overloads do their work
 * synchronously and return tasks that have already finished.
 */
namespace Slots.Common.Screen
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Threading.Tasks;
    using Autofac;
    using Monosyne.Content;
    using Monosyne.Layouts;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Slots.Common.Scene.Resources;

    /// <summary>
    /// Creates UI controls: loads the scene resource named by the control's resource attribute (the values given
    /// fill a dynamic path), builds the control on it with its other constructor arguments from the container
    /// (or from the values given, by type), then looks its nodes up and initializes it.
    /// </summary>
    public class UiControlFactory : IUiControlFactory
    {
        /// <summary>
        /// The generic one-parameter Load of the content manager, closed at run time over each node
        /// parameter's type.
        /// </summary>
        private static readonly MethodInfo LoadMethod = typeof(IContentManager).GetMethods()
            .First(m => m.Name == nameof(IContentManager.Load) && m.IsGenericMethodDefinition && m.GetParameters().Length == 1);

        private readonly ILifetimeScope _context;
        private readonly IContentManager _contentManager;

        public UiControlFactory(ILifetimeScope context)
        {
            _context = context;
            // Without a registered content manager, scenes load from the "Content" folder.
            _contentManager = context.ResolveOptional<IContentManager>() ?? new FolderContentManager("Content");
        }

        public Task<T> CreateAndInitializeAsync<T>(params object[] attributeValues) where T : UiControl
        {
            return CreateAndInitializeAsync<T>(CancellationToken.None, attributeValues);
        }

        public Task<T> CreateAndInitializeAsync<T>(CancellationToken token, params object[] attributeValues) where T : UiControl
        {
            // Cancellation is checked only here; once building starts, it runs to the end.
            token.ThrowIfCancellationRequested();
            return Task.FromResult(CreateAndInitialize<T>(attributeValues));
        }

        public async Task<T> CreateAndInitializeAsync<T>(ContainerNode holder, params object[] attributeValues) where T : UiControl
        {
            var control = await CreateAndInitializeAsync<T>(CancellationToken.None, attributeValues);
            // A null holder leaves the control detached, but it is still initialized.
            holder?.AddChild(control);
            return control;
        }

        public async Task<T> CreateAndInitializeAsync<T>(LinearLayoutGroupNode holder, params object[] attributeValues) where T : UiControl, ILayoutElementHolder
        {
            var control = await CreateAndInitializeAsync<T>(CancellationToken.None, attributeValues);
            holder?.AddLayoutElementAsChild(control);
            return control;
        }

        public Task<T> CreateAsync<T>(params object[] attributeValues) where T : UiControl
        {
            // Components are not looked up and Initialize is not called; the caller must do both.
            return Task.FromResult((T)Create(typeof(T), attributeValues));
        }

        [Obsolete("Use Async override")]
        public T CreateAndInitialize<T>(params object[] attributeValues) where T : UiControl
        {
            var control = (T)Create(typeof(T), attributeValues);
            // Nodes are looked up before Initialize, so OnInitialize finds them; its own
            // EnsureComponentsInitialized call then returns at once.
            control.EnsureComponentsInitialized();
            control.Initialize();
            return control;
        }

        private UiControl Create(Type type, object[] attributeValues)
        {
            attributeValues = attributeValues ?? new object[0];
            var resource = type.GetCustomAttributes<ResourcePathAttribute>(true).FirstOrDefault()
                ?? throw new InvalidOperationException($"Type \"{type.Name}\" has no scene resource attribute defined");
            // The given values fill the path first and may then also fill constructor parameters
            // of their type.
            var path = resource.GetPath(attributeValues);

            // When constructors tie on parameter count, the earliest of them in reflection's order
            // wins.
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            var unused = attributeValues.ToList();
            var args = constructor.GetParameters().Select(p =>
            {
                // Every node parameter loads the path anew, with its own type.
                if (typeof(AbstractNode).IsAssignableFrom(p.ParameterType))
                    return LoadMethod.MakeGenericMethod(p.ParameterType).Invoke(_contentManager, new object[] { path });
                // Values are matched in parameter order and each is used once: with ("a", "b") and
                // two string parameters, the first gets "a" and the second "b". Null values never
                // match.
                var given = unused.FirstOrDefault(p.ParameterType.IsInstanceOfType);
                if (given != null)
                {
                    unused.Remove(given);
                    return given;
                }
                // An unregistered type with a default takes the default; otherwise the container
                // resolves it and fails when it cannot.
                return !_context.IsRegistered(p.ParameterType) && p.HasDefaultValue ? p.DefaultValue : _context.Resolve(p.ParameterType);
            }).ToArray();
            return (UiControl)constructor.Invoke(args);
        }
    }
}
