/*
 * End popup view that, once initialized, collects every WatermarkCounter text node in its scene
 * and writes one watermark count into all of them.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.End;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot292.FreeSpins
{
    public class Slot292EndFreeSpinsPopup : EndFreeSpinsPopup
    {
        private IReadOnlyList<BitmapTextNode> _watermarkCounterList;

        public Slot292EndFreeSpinsPopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _watermarkCounterList = _sceneObject.FindAllById<BitmapTextNode>("WatermarkCounter");
        }

        public void SetWatermarkCount(int watermarkCount)
        {
            // Must be called after InitializeComponents, which fills the list; every matching node
            // shows the same number.
            _watermarkCounterList.ForEach(i => i.TextLineRenderer.Text = watermarkCount.ToString());
        }
    }
}
