/*
 * Supplies the three windmill move targets by index 0 to 2; each scene lookup by id is deferred
 * until its first request and then cached by its Lazy.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.WindMill.Icon {
    
    public class Slot369WindMillMoveTargetProvider {
        
        private List<Lazy<AbstractNode>> _container;

        public Slot369WindMillMoveTargetProvider(ISlotSceneProvider sceneProvider) {
            _container = new List<Lazy<AbstractNode>>() {
                new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById<AbstractNode>("mill_target_0")),
                new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById<AbstractNode>("mill_target_1")),
                new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById<AbstractNode>("mill_target_2"))
            };
        }

        /// <summary>
        /// Any id outside 0 to 2 throws ArgumentOutOfRangeException from the list indexer.
        /// </summary>
        public AbstractNode GetMoveTarget(int id) {
            return _container[id].Value;
        }
    }
}
