/*
 * Reuses the Slot190 icon dimming but dims whenever the response has respins left. It also reruns
 * the check on each Start event from the event aggregator. Subscribe registers the listener, and
 * Unsubscribe removes it before the base teardown.
 */
using TelmeRia.Core;
using TelmeRia.Core;
using TelmeRia.Core.EventArgs.ReSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot190;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils.Logging;
using Slots.Common;
using System;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot191
{
    internal class Slot191DimmedIconsComponent : Slot190DimmedIconsComponent, IListener<Start>
    {
        public Slot191DimmedIconsComponent(IList<int> iconIds) 
            : base(iconIds)
        {
        }

        public override void Subscribe()
        {
            base.Subscribe();
            MachineEnvironment.EventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            MachineEnvironment.EventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        protected override bool IsNeedDim(SpinResponse response)
        {
            return response.ReSpinCount > 0;
        }

        public void Handle(Start message)
        {
            // The awaiter only fills Run's parameter, because the shown Run never reads it.
            Run(new Awaiter<bool>(false));
        }
    }
}
