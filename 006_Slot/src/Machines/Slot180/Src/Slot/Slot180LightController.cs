/*
 * Drives one scene light per reel, found by the ids light_0 through light_{count-1}, so a light's
 * list index equals its reel index. Lights are switched by posting show or default to each light's
 * state machine.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot180
{
    public class Slot180LightController
    {
        private const string LightNamePattern = "light_{0}";
        private readonly int _lightsCount;

        private readonly IList<AbstractNode> _lights = new List<AbstractNode>();

        public Slot180LightController(int lightsCount)
        {
            _lightsCount = lightsCount;
        }

        public void Initialize(ContainerNode slotScene)
        {
            for (int i = 0; i < _lightsCount; i++)
            {
                _lights.Add(slotScene.FindById<AbstractNode>(string.Format(LightNamePattern, i)));
            }
        }

        public void HightlightAll()
        {
            _lights.ForEach(l => l.PostStateMachineEvent("show"));
        }

        public void ResetExcept(IList<int> exceptionalLights)
        {
            // Example: with five lights and exceptions [1, 3], lights 0, 2 and 4 go to default
            // while 1 and 3 keep their state.
            _lights.Where((l, idx) => !exceptionalLights.Contains(idx)).ForEach(l => l.PostStateMachineEvent("default"));
        }

        public void Reset()
        {
            _lights.ForEach(i => i.PostStateMachineEvent("default"));
        }
    }
}
