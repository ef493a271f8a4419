using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot287.Config;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot287.ReSpins
{
    /// <summary>
    /// Slot 287's giant emerald over the reels: while respins go on and the giant reel (reel 1, row 0 of the view
    /// reels) shows a giant green or black emerald, its node "respin" stands in the scene's sticky_icons_holder (where
    /// Slot287GiantStickyIconController plays its win animation); when the respins end it is taken away.
    /// </summary>
    internal class Slot287GiantIconComponent : SlotComponent, IRunnerComponent
    {
        private const string HolderId = "sticky_icons_holder";
        private const string GiantIconId = "respin";

        private readonly Slot287RespinsConfig _config;
        private ContainerNode _holder;

        public Slot287GiantIconComponent(Slot287RespinsConfig config)
        {
            _config = config;
        }

        public override void Initialize()
        {
            base.Initialize();
            _holder = MachineEnvironment.SlotScene.FindById<ContainerNode>(HolderId);
            Update(StartGameResponse);
        }

        public void Run(Awaiter<bool> awaiter)
        {
            Update(CurrentResponse);
        }

        private void Update(SpinResponse response)
        {
            if (_holder == null || response == null)
            {
                return;
            }

            if (response.ReSpinCount == 0)
            {
                Clear();
                return;
            }

            var reels = response.ViewReels;
            if (reels == null || reels.Count < 2 || reels[1].Count == 0 || !_holder.Children.IsNullOrEmpty())
            {
                return;
            }

            var iconId = reels[1][0];
            if (_config.GiantGreenEmeraldIcons.Item1.Contains(iconId) || _config.GiantBlackEmeraldIcons.Item1.Contains(iconId))
            {
                _holder.AddChild(new ControlNode(GiantIconId));
            }
        }

        private void Clear()
        {
            _holder.RemoveAllChildren();
        }

        public override void Unload(LoadContext context)
        {
            if (_holder != null)
            {
                Clear();
            }
            base.Unload(context);
        }
    }
}
