/*
 * Writes jackpot amounts and triggers jackpot animations on scene nodes. The nodes are looked up
 * lazily on first use, so the scene must be loaded by then. The id indexes straight into the found
 * lists, so it must be below their length.
 */
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot308.Jackpot
{
    internal class Slot308JackpotPanelController
    {
        private readonly Lazy<List<ControlNode>> _jackpots;
        private readonly Lazy<List<BitmapTextNode>> _values;
         
        public Slot308JackpotPanelController(ISlotSceneProvider scene)
        {
            _jackpots = new Lazy<List<ControlNode>>(() =>
                scene.SlotScene.FindAllByPattern<ControlNode>("jackpot_{0}", 0));
            _values = new Lazy<List<BitmapTextNode>>(() =>
                scene.SlotScene.FindAllByPattern<BitmapTextNode>("text_{0}", 0));
        }

        public void ShowAnimation(int id)
        {
            _jackpots.Value[id].PostStateMachineEvent("anim");
        }

        public void SetJackpotValue(int id, double value)
        {
            // The amount arrives as a double; the manager's long values widen to it implicitly.
            _values.Value[id].TextLineRenderer.Text = value.ToCommaSeparatedString();
        }
    }
}
