/*
 * A composite UI control factory that asks a list of factories in order and returns the first
 * non-null control. Every create overload follows the same chain: each factory is called in turn,
 * and the loop stops at the first result. If all factories return null, or the list is empty, the
 * result is null. DeInitialize clears the list object passed to the constructor, so the caller's
 * list is emptied too and later calls return null.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Layouts;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Shared
{
    public class SlotUiControlFactory : ISlotUiControlFactory, IUiControlFactory
    {
        /// <summary>
        /// List order sets precedence: an earlier factory that can build T shadows any later ones.
        /// </summary>
        private readonly IList<IUiControlFactory> _uiControls;

        public SlotUiControlFactory(IList<IUiControlFactory> factories)
        {
            _uiControls = factories;
        }

        public Task<T> CreateAndInitializeAsync<T>(params object[] attributeValues) where T : UiControl
        {
            // The overload without a token delegates with CancellationToken.None.
            return CreateAndInitializeAsync<T>(CancellationToken.None, attributeValues);
        }

        public async Task<T> CreateAndInitializeAsync<T>(CancellationToken token, params object[] attributeValues) where T : UiControl
        {
            T c;
            c = null;
            foreach (var uiControl in _uiControls)
            {
                // Factories are awaited one after another, never in parallel. Once one returns a
                // control, the later ones are not called at all.
                c = await uiControl.CreateAndInitializeAsync<T>(token, attributeValues);

                if (c != null)
                    break;
            }

            return c;
        }
        
        public async Task<T> CreateAndInitializeAsync<T>(ContainerNode holder, params object[] attributeValues) where T : UiControl
        {
            T c;
            c = null;
            foreach (var uiControl in _uiControls)
            {
                // The holder is passed on unchanged to each factory until one of them accepts it.
                c = await uiControl.CreateAndInitializeAsync<T>(holder, attributeValues);

                if (c != null)
                    break;
            }

            return c;
        }
        
        /// <summary>
        /// This overload accepts only control types that are also ILayoutElementHolder.
        /// </summary>
        public async Task<T> CreateAndInitializeAsync<T>(LinearLayoutGroupNode holder, params object[] attributeValues) where T : UiControl, ILayoutElementHolder
        {
            T c;
            c = null;
            foreach (var uiControl in _uiControls)
            {
                c = await uiControl.CreateAndInitializeAsync<T>(holder, attributeValues);

                if (c != null)
                    break;
            }

            return c;
        }
        
        public async Task<T> CreateAsync<T>(params object[] attributeValues) where T : UiControl
        {
            T c;
            c = null;
            foreach (var uiControl in _uiControls)
            {
                c = await uiControl.CreateAsync<T>(attributeValues);

                if (c != null)
                    break;
            }

            return c;
        }

        /// <summary>
        /// Synchronous counterpart with the same first-non-null order.
        /// </summary>
        public T CreateAndInitialize<T>(params object[] attributeValues) where T : UiControl
        {
            T c;
            c = null;
            foreach (var uiControl in _uiControls)
            {
                c = uiControl.CreateAndInitialize<T>(attributeValues);

                if (c != null)
                    break;
            }

            return c;
        }

        public void DeInitialize()
        {
            _uiControls.Clear();
        }
    }
}
