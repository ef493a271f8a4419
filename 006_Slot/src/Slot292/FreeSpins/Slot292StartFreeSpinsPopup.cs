/*
 * Start popup view that, once initialized, collects every WatermarkCounter and WildSymbolsCounter
 * text node in its scene. The controller then writes one number into each group.
 * Slot292StartSuperFreeSpinsPopup reuses this view unchanged.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.Start;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot292.FreeSpins
{
    public class Slot292StartFreeSpinsPopup : StartFreeSpinsPopup
    {
        private IReadOnlyList<BitmapTextNode> _watermarkCounterList;
        private IReadOnlyList<BitmapTextNode> _wildSymbolCounterList;

        public Slot292StartFreeSpinsPopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // Both setters below depend on this method having run, because the lists are only
            // filled here.
            _watermarkCounterList = _sceneObject.FindAllById<BitmapTextNode>("WatermarkCounter");
            _wildSymbolCounterList = _sceneObject.FindAllById<BitmapTextNode>("WildSymbolsCounter");
        }

        public void SetWatermarkCount(int watermarkCount)
        {
            _watermarkCounterList.ForEach(i => i.TextLineRenderer.Text = watermarkCount.ToString());
        }

        public void SetWildSymbolsCount(int watermarkCount)
        {
            // Writes the given number as text to every WildSymbolsCounter node.
            _wildSymbolCounterList.ForEach(i => i.TextLineRenderer.Text = watermarkCount.ToString());
        }
    }
}
