/*
 * Drives the wheel's scene nodes: Show and Hide post events to the "event_controller" node, and
 * WinAnimation plays the win event on one sector item inside "wheel_1". Both nodes are looked up
 * lazily, so the scene must be loaded before the first call. Each returned task is tied to the
 * caller's cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;

using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot369.Config;

namespace TelmeRia.Slot.Slot.Slot369.Wheel.Container
{
    public class Slot369WheelContainerControlWrapper
    {
        private readonly Lazy<ControlNode> _container;
        private readonly Lazy<ContainerNode> _wheelContainer;

        private readonly Slot369WheelConfig _wheelConfig;

        public Slot369WheelContainerControlWrapper(ISlotSceneProvider sceneProvider, Slot369WheelConfig config)
        {
            _wheelConfig = config;
            _container = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("event_controller"));
            _wheelContainer = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>("wheel_1"));
        }

        public Task WinAnimation(int positionId, CancellationToken token)
        {
            var sectorId = GetSectorId(positionId);
            return _wheelContainer.Value.FindById<ControlNode>($"item_{sectorId}")
                .PostStateMachineEventAsync("win", token).WithCancellation(token);
        }

        public Task Show(CancellationToken token)
        {
            return _container.Value.PostStateMachineEventAsync("show", token).WithCancellation(token);
        }

        public Task Hide(CancellationToken token)
        {
            return _container.Value.PostStateMachineEventAsync("hide", token).WithCancellation(token);
        }

        /// <summary>
        /// Maps a server position to a scene sector through the config's JackpotWheelSectors. If an
        /// entry has ServerId 7 and SectorId 3, position 7 animates item_3. An unmatched position
        /// returns 0, so item_0 is used.
        /// </summary>
        private int GetSectorId(int positionId)
        {
            foreach (var reelMember in _wheelConfig.JackpotWheelSectors)
            {
                if (reelMember.ServerId == positionId)
                {
                    return reelMember.SectorId;
                }
            }

            return 0;
        }
    }
}
