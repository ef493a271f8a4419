// Stand-in for the Monosyne engine's ready-made data view bindings (Monosyne.MVC): DataViewByIndexBinding makes the
// view of an index with the factory registered for the view type that the data's type is bound to;
// SimpleDataViewBinding<TSceneItem, TDataItem> makes one kind of view for one kind of data and fills it. Plain: they
// make the views, keep them by index, and fill them; the views stay their makers' to dispose.
using System;
using System.Collections.Generic;

namespace Monosyne.MVC
{
    public class DataViewByIndexBinding : IDataViewBinding, IDisposable
    {
        private readonly Dictionary<Type, Type> _viewTypeByDataType = new Dictionary<Type, Type>();
        private readonly Dictionary<Type, Func<Index, object>> _factoryByViewType = new Dictionary<Type, Func<Index, object>>();
        private readonly Dictionary<Index, IScrollItem> _views = new Dictionary<Index, IScrollItem>();

        /// <summary>Data of type TData is shown by views of type TView.</summary>
        public void Bind<TData, TView>() => _viewTypeByDataType[typeof(TData)] = typeof(TView);

        /// <summary>Views of type TView are made by the factory, from the index they show.</summary>
        public void RegisterViewFactory<TView>(Func<Index, object> factory) => _factoryByViewType[typeof(TView)] = factory;

        public ScrollItemContext CreateItemContext(Index index, object data)
        {
            if (!_views.TryGetValue(index, out var view))
            {
                var viewType = ViewTypeFor(data?.GetType() ?? typeof(object));
                view = viewType != null && _factoryByViewType.TryGetValue(viewType, out var factory) ? factory(index) as IScrollItem : null;
                if (view != null)
                    _views[index] = view;
            }

            SetData(index, view, data);
            return new ScrollItemContext(index, view);
        }

        public bool SetData(Index index, IScrollItem scrollItem, object data, int role = 0) => scrollItem != null;

        public void CacheItemContext(ScrollItemContext context) { }

        public Size SizeHint(Index index, Type dataType) => new Size(0, 0);

        public void Initialize() { }

        public void Deinitialize() => _views.Clear();

        public void Dispose() => Deinitialize();

        private Type ViewTypeFor(Type dataType)
        {
            for (var type = dataType; type != null; type = type.BaseType)
                if (_viewTypeByDataType.TryGetValue(type, out var viewType))
                    return viewType;
            foreach (var contract in dataType.GetInterfaces())
                if (_viewTypeByDataType.TryGetValue(contract, out var viewType))
                    return viewType;
            return _viewTypeByDataType.TryGetValue(typeof(object), out var anyViewType) ? anyViewType : null;
        }
    }

    /// <summary>Makes a TSceneItem for each TDataItem and fills it (SetDataOverride).</summary>
    public abstract class SimpleDataViewBinding<TSceneItem, TDataItem> : IDataViewBinding, IDisposable
        where TSceneItem : class
    {
        private readonly Dictionary<Index, TSceneItem> _sceneItems = new Dictionary<Index, TSceneItem>();

        protected abstract TSceneItem CreateSceneItem();

        protected abstract void SetDataOverride(TSceneItem sceneItem, TDataItem dataItem, Index index);

        public ScrollItemContext CreateItemContext(Index index, object data)
        {
            if (!_sceneItems.TryGetValue(index, out var sceneItem))
            {
                sceneItem = CreateSceneItem();
                _sceneItems[index] = sceneItem;
            }

            var scrollItem = sceneItem as IScrollItem;
            SetData(index, scrollItem, data);
            return new ScrollItemContext(index, scrollItem);
        }

        public bool SetData(Index index, IScrollItem scrollItem, object data, int role = 0)
        {
            if (!(scrollItem is TSceneItem sceneItem) || !(data is TDataItem dataItem))
                return false;
            SetDataOverride(sceneItem, dataItem, index);
            return true;
        }

        public void CacheItemContext(ScrollItemContext context) { }

        public Size SizeHint(Index index, Type dataType) => new Size(0, 0);

        public void Initialize() { }

        public void Deinitialize() => _sceneItems.Clear();

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                Deinitialize();
        }
    }
}
