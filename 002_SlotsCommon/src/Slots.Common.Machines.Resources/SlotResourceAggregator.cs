/*
 * Holds one slot's content manager, child Autofac scope and control factory between Initialize and
 * DeInitialize. Initialize layers the Content folder (under rootPath) with the named package into
 * a composite manager. It registers that manager in a child of the injected scope and builds the
 * UiControlFactory on that child, so created controls resolve the slot's content. Every Load,
 * OpenStream and Create call goes through these fields, so each throws NullReferenceException
 * before Initialize or after DeInitialize.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Layouts;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Screen;
using TelmeRia.Content;

namespace Slots.Common.Machines.Resources
{
    /// <summary>
    /// The slot's resources: read from the machine's package (its zip or folder, GraphicsSlotGame names it by the
    /// machine's resource convention), then from the game's content; the slot's UI controls are made on them.
    /// Initialize opens the package for the slot's scene, DeInitialize closes it when the slot is closed.
    /// </summary>
    public class SlotResourceAggregator : ISlotResourceAggregator
    {
        private readonly Game _game;
        private readonly ILifetimeScope _scope;
        /// <summary>
        /// These three fields are set by Initialize and cleared by DeInitialize.
        /// </summary>
        private IContentManager _contentManager;
        private UiControlFactory _uiControlFactory;
        private ILifetimeScope _slotScope;

        public SlotResourceAggregator(Game game, ILifetimeScope scope)
        {
            _game = game;
            _scope = scope;
        }

        public ContainerNode SlotScene { get; private set; }

        public string PackageName { get; private set; }

        public void Initialize(ContainerNode slotScene, string packageName, string rootPath = "")
        {
            SlotScene = slotScene;
            PackageName = packageName;
            // A null rootPath counts as empty, so the folder is just Content; rootPath "Slot1"
            // gives Content joined with Slot1.
            _contentManager = CompositeContentManager.Build(_game, new FolderContentManager(Path.Combine("Content", rootPath ?? string.Empty)), packageName, true);
            // ExternallyOwned stops disposal of the scope from disposing the content manager,
            // which DeInitialize disposes on its own.
            _slotScope = _scope.BeginLifetimeScope(b => b.RegisterInstance(_contentManager).As<IContentManager>().ExternallyOwned());
            _uiControlFactory = new UiControlFactory(_slotScope);
        }

        public T Load<T>(string path) => _contentManager.Load<T>(path);

        /// <summary>
        /// The owner and component arguments are ignored; what is loaded lives as long as the
        /// content manager does.
        /// </summary>
        public T Load<T>(string path, IDisposableOwner disposableOwner) => Load<T>(path);

        public T Load<T>(string path, GameComponent gameComponent) => Load<T>(path);

        public Stream OpenStream(string path) => _contentManager.OpenStream(path);

        public Task<T> CreateAndInitializeAsync<T>(params object[] attributeValues) where T : UiControl =>
            _uiControlFactory.CreateAndInitializeAsync<T>(attributeValues);

        public Task<T> CreateAndInitializeAsync<T>(CancellationToken token, params object[] attributeValues) where T : UiControl =>
            _uiControlFactory.CreateAndInitializeAsync<T>(token, attributeValues);

        public Task<T> CreateAndInitializeAsync<T>(ContainerNode holder, params object[] attributeValues) where T : UiControl =>
            _uiControlFactory.CreateAndInitializeAsync<T>(holder, attributeValues);

        public Task<T> CreateAndInitializeAsync<T>(LinearLayoutGroupNode holder, params object[] attributeValues) where T : UiControl, ILayoutElementHolder =>
            _uiControlFactory.CreateAndInitializeAsync<T>(holder, attributeValues);

        public Task<T> CreateAsync<T>(params object[] attributeValues) where T : UiControl =>
            _uiControlFactory.CreateAsync<T>(attributeValues);

        [System.Obsolete("Use Async override")]
        public T CreateAndInitialize<T>(params object[] attributeValues) where T : UiControl =>
            _uiControlFactory.CreateAndInitialize<T>(attributeValues);

        public void DeInitialize()
        {
            // The scope is disposed before the manager it holds; a second call finds every field
            // null and does nothing.
            _slotScope?.Dispose();
            _slotScope = null;
            _contentManager?.Dispose();
            _contentManager = null;
            _uiControlFactory = null;
            SlotScene = null;
        }
    }
}
