/*
 * Keeps one sticky scatter control per holder index. Each control is created on first use under
 * holder_N inside the stickyicons_holder node and cached in a dictionary. Animated and static
 * requests both create the control if it is missing, then post the matching state event.
 * HideScatters returns every cached control to its default state.
 */
namespace TelmeRia.Slot.Slot.Slot285.Sticky
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Slot.Scene;
    using Monosyne.Scene.V3;
    using Slots.Common.Machines.Resources;
    using Slots.Common.Screen;
    using Slots.Common.Utils;

    public class Slot285StickyIconsControl
    {
        private const string HolderPattern = "holder_";
        private const string StickyHolder = "stickyicons_holder";

        /// <summary>
        /// Keyed by holder index. Entries are never removed, so a control is created once and
        /// reused after it is hidden.
        /// </summary>
        private readonly IDictionary<int, Slot285ScatterUiControl> _scatterList =
            new Dictionary<int, Slot285ScatterUiControl>();

        private readonly ISlotUiControlFactory _factory;

        private readonly Lazy<ContainerNode> _scatterHolder;

        public Slot285StickyIconsControl(ISlotSceneProvider slotSceneProvider, ISlotUiControlFactory factory)
        {
            this._factory = factory;
            this._scatterHolder = new Lazy<ContainerNode>(() =>
                slotSceneProvider.SlotScene.FindById<ContainerNode>(StickyHolder));
        }

        public async Task StickyIconAsync(int index, int idScatter, CancellationToken token)
        {
            // A control is created only for an index not yet in the dictionary; the animation is
            // then posted to the cached control.
            if (!this._scatterList.ContainsKey(index))
            {
                await this.CreateStickyScatterAsync(index, token);
            }

            await this._scatterList[index].AnimAsync(idScatter, token);
        }

        public async Task StaticStickyIconAsync(int index, int idScatter, CancellationToken token)
        {
            if (!this._scatterList.ContainsKey(index))
            {
                await this.CreateStickyScatterAsync(index, token);
            }

            await this._scatterList[index].StaticAsync(idScatter, token);
        }


        /// <summary>
        /// A hide task is started for each cached control but not awaited, so the method returns at
        /// once.
        /// </summary>
        public void HideScatters(CancellationToken token)
        {
            this._scatterList.ForEach(i => i.Value.HideAsync(token));
        }

        private async Task CreateStickyScatterAsync(int idHolder, CancellationToken token)
        {
            // Index 7 looks up holder_7 inside the sticky holder, and the new control is created
            // for that node.
            var holder = this._scatterHolder.Value.FindById<ContainerNode>(HolderPattern + idHolder);
            var scatterControl = await this._factory.CreateAndInitializeAsync<Slot285ScatterUiControl>(holder);
            TelmeRia.Shared.Utils.ThrowCanceledIfNull(scatterControl);
            // Cached only after creation succeeds; Dictionary.Add throws if the index is already
            // present.
            this._scatterList.Add(idHolder, scatterControl);
        }
    }
}
