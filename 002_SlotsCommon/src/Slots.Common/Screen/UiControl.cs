namespace Slots.Common.Screen
{
    using System;
    using System.Collections.Generic;
    using Monosyne.Scene.V3;

    /// <summary>
    /// Base of the UI controls: a node holding the scene object loaded for the control (its root node);
    /// the generated part looks its nodes up in InitializeComponents, which runs once before OnInitialize.
    /// The scene behaviors that the control supports (<see cref="ISceneBehaviorTarget{TSceneBehavior}"/>) are
    /// attached to it and disposed with it.
    /// </summary>
    public abstract class UiControl : Monosyne.Scene.V3.Widgets.WidgetNode, IUiControl, ISceneBehaviorTarget
    {
        protected readonly AbstractNode _sceneObject;
        private readonly List<IDisposable> _owned = new List<IDisposable>();
        private readonly List<ISceneBehavior> _behaviors = new List<ISceneBehavior>();
        private bool _componentsInitialized;

        protected UiControl(AbstractNode rootNode)
        {
            _sceneObject = rootNode;
            Id = rootNode?.Id;
            AddChild(rootNode);
        }

        protected virtual void InitializeComponents()
        {
        }

        /// <summary>Looks the control's nodes up (once).</summary>
        public void EnsureComponentsInitialized()
        {
            if (_componentsInitialized) return;
            _componentsInitialized = true;
            InitializeComponents();
        }

        protected override void OnInitialize()
        {
            EnsureComponentsInitialized();
            base.OnInitialize();
        }

        /// <summary>Lets the control set the behavior up before it is attached.</summary>
        public virtual void SetupBehavior(ISceneBehavior behavior)
        {
        }

        public void AttachBehavior(ISceneBehavior behavior)
        {
            SetupBehavior(behavior);
            behavior.AttachTo(this);
            _behaviors.Add(behavior);
        }

        public bool IsBehaviorSupported<TSceneBehavior>() where TSceneBehavior : ISceneBehavior
        {
            return this is ISceneBehaviorTarget<TSceneBehavior>;
        }

        /// <summary>The control disposes the given object with itself.</summary>
        protected void AddOwnership(IDisposable disposable)
        {
            if (disposable != null) _owned.Add(disposable);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var disposable in _owned) disposable.Dispose();
                _owned.Clear();
                foreach (var behavior in _behaviors) behavior.Dispose();
                _behaviors.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
