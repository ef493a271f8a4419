/*
 * Base for chest popups that show their pages in a horizontal swipe table. CreateTable binds a
 * data type to a view type and registers CreateUiControl as the view factory. It then builds and
 * initializes the table and adds its scene view to a container. Views are taken from the page
 * factory by column index. Next and previous buttons are left to subclass hooks, and the table is
 * disposed with the popup.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UserInterface.Widgets.SwipeTable;
using Monosyne;
using Monosyne.MVC;
using Index = Monosyne.MVC.Index;
using Monosyne.Scene.V3;
using Slots.Common.Models;
using Slots.Common.Scene;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ChestPopup
{
    public abstract class CollectiblesChestPopupBase<TPage, TResult> : PopupV3Layout<TResult>, IRewindOneNavigationControl
        where TPage : ScrollItemUiControl
    {
        private readonly ITutorialPageFactory _pageFactory;
        /// <summary>
        /// Null until CreateTable runs, so SetSwipeDuration needs CreateTable first.
        /// </summary>
        private SwipeTable _swipeTable;
        protected CollectiblesChestPopupBase(ContainerNode node, ITutorialPageFactory pageFactory) : base(node)
        {
            _pageFactory = pageFactory;
        }

        public void SetNextState(bool isEnabled)
        {
            // Only routes to the virtual hooks, which do nothing unless a subclass overrides them.
            if (isEnabled)
            {
                EnableNextButton();
            }
            else
            {
                DisableNextButton();
            }
        }

        public void SetPreviousState(bool isEnabled)
        {
            if (isEnabled)
            {
                EnablePreviousButton();
            }
            else
            {
                DisablePreviousButton();
            }
        }

        public event Action NextClicked;
        
        public event Action PreviousClicked;

        protected ScrollItemUiControl CreateUiControl(Index index)
        {
            // The table is horizontal, so the column is the page number; for example, column 2
            // asks the factory for page 2.
            var pageIndex = index.Column;
            var page = _pageFactory.GetPage<TPage>(pageIndex);

            return page;
        }

        protected void CreateTable<TDataType, TViewType>(IScrollControlsBehavior controlsBehavior, Size itemSize, ContainerNode container, int pagesCount)
            where TDataType : class
            where TViewType : IDataView<TDataType>
        {
            var dataViewBinding = new DataViewByIndexBinding();
            dataViewBinding.Bind<TDataType, TViewType>();
            // Views come from the page factory instead of being built new, so the factory must
            // already hold a page for every index the table asks for.
            dataViewBinding.RegisterViewFactory<TViewType>(CreateUiControl);
            // The table is built for pagesCount pages in the horizontal direction and gets the
            // game from the scene object.
            _swipeTable = new SwipeTable(_sceneObject.Game,
                dataViewBinding,
                controlsBehavior, itemSize,
                pagesCount, false, SwipeTableDirection.Horizontal);
            _swipeTable.Initialize();
            // Subscribes before the view is attached, so subclasses overriding
            // SwipeTableOnPageChanged receive page changes.
            _swipeTable.PageChanged += SwipeTableOnPageChanged;
            container.AddChild(_swipeTable.SceneView);
        }

        protected virtual void SwipeTableOnPageChanged(PageChangedDirection direction)
        {
        }

        protected void SetSwipeDuration(int durationInMilliseconds)
        {
            _swipeTable.SetSwipeDuration(durationInMilliseconds);
        }

        protected virtual void EnableNextButton()
        {
        }

        protected virtual void DisableNextButton()
        {
        }

        protected virtual void EnablePreviousButton()
        {
        }

        protected virtual void DisablePreviousButton()
        {
        }

        protected void ClickNextButton()
        {
            // The null-conditional call makes a click with no subscribers do nothing.
            NextClicked?.Invoke();
        }

        protected void ClickPreviousButton()
        {
            PreviousClicked?.Invoke();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null-conditional call covers popups where CreateTable never ran.
                _swipeTable?.Dispose();
            }

            base.Dispose(disposing);
        }
    }

    public class PotPopupClosedEvent
    {
    }
}
