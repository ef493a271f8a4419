using TelmeRia.Core;
using TelmeRia.Core.Awaiter;
using TelmeRia.Core.EventArgs.ReSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Serializers;
using TelmeRia.Slot.Animation.SpinStopActions;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.AnimationSkip;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Components.SpinAnimations.Strategy;
using TelmeRia.Slot.Components.WinManager;
using TelmeRia.Slot.Models.Icon;
using TelmeRia.Slot.Scene.Objects.Icons;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot190;
using TelmeRia.Slot.Slot.Slot85;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils.Logging;
using Slots.Common;
using Slots.Common.CommonHelpers;
using Slots.Common.Log;
using Slots.Common.Scene.SceneObject;
using Slots.Common.VM;
using System;
using System.Collections.Generic;
using TelmeRia.Slot.Components.DelayedSpinResults;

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
            Run(new Awaiter<bool>(false));
        }
    }
}
