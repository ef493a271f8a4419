/*
 * Shared base for wild placement controllers. It lazily resolves the "slot_root" container that
 * wilds are added to and keeps the list of wild nodes a subclass records. PlaceAsync only forwards
 * to the subclass, and Clear removes each recorded node from the container and empties the list.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot236.RandomWild
{
    public abstract class Slot236WildPlacementControllerBase : ISlot236RandomWildPlacementController
    {
        protected readonly ISlotSceneProvider SceneProvider;
        protected Lazy<ContainerNode> WildsContainer;
        
        /// <summary>
        /// Clear removes only nodes added here. Anything else a subclass adds to the scene must be
        /// removed by that subclass.
        /// </summary>
        protected readonly IList<AbstractNode> PlacedWilds = new List<AbstractNode>();

        protected Slot236WildPlacementControllerBase(ISlotSceneProvider sceneProvider)
        {
            SceneProvider = sceneProvider;
            WildsContainer = new Lazy<ContainerNode>(() => SceneProvider.SlotScene.FindById<ContainerNode>("slot_root"));
        }
        
        public Task PlaceAsync(IList<IconIndex> wildIndexes, CancellationToken token) 
            => PlaceAsyncInternal(wildIndexes, token);

        protected abstract Task PlaceAsyncInternal(IList<IconIndex> wildIndexes, CancellationToken token);

        public void Clear()
        {
            foreach (var wild in PlacedWilds)
            {
                WildsContainer.Value.RemoveChild(wild);
            }
            
            PlacedWilds.Clear();
        }
    }
}
