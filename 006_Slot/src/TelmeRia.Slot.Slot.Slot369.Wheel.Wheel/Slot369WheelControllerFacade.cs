/*
 * Drives the jackpot wheel of this slot on top of the shared wheel facade base. The wheel's
 * transform is found lazily by scene id, the sectors are built from the config's sector list, and
 * the rotation states come from Slot369WheelStateBuilder. StartRotating begins spinning on a
 * dynamic sector, and StopRotating sets the target sector and ends the idle state that the builder
 * exposed. While ticking is on, angle updates trigger a ticker sound every 30 degrees and again
 * whenever the angle wraps back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.Wheel.Sector;
using TelmeRia.Shared.Slot.Wheel.WheelStates;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot369.Config;
using TelmeRia.Slot.Slot.Slot369.Wheel.Container;
using TelmeRia.Slot.Wheel;
using TelmeRia.Slot.Wheel.SectorContent;
using TelmeRia.Slot.Wheel.WheelStates.Builder;
using Monosyne;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Monosyne.Utils.Tweeners;

namespace TelmeRia.Slot.Slot.Slot369.Wheel.Wheel
{
    public class Slot369WheelControllerFacade : WheelControllerFacadeBase
    {
        /// <summary>
        /// The scene lookup is deferred until the transform is first requested, so construction
        /// does not need the scene to be loaded.
        /// </summary>
        private readonly Lazy<ContainerNode> _wheel;
        private readonly Slot369WheelConfig _wheelConfig;

        /// <summary>
        /// Built in Initialize. StartRotating and StopRotating both use it, so Initialize must be
        /// called first.
        /// </summary>
        private DynamicWheelSector _innerSector;
        /// <summary>
        /// Filled in by CreateStates from the builder. StopRotating completes it to leave the
        /// infinite idle spin.
        /// </summary>
        private InfinityRotationState _idleState;
        private bool _tickingFlag = false;
        private bool _rotatingFlag = false;

        /// <summary>
        /// Angle of the last tick, truncated to an int. It is the reference point for the 30-degree
        /// spacing.
        /// </summary>
        private int _previousAngle;

        private readonly Slot369WheelTickerSoundWrapper _control;

        public Slot369WheelControllerFacade(
            IFramePulse framePulse,
            ISlotSceneProvider sceneProvider,
            Slot369WheelConfig wheelConfig
        )
            : base(framePulse, new NullSectorChangedSoundHandler(), 0, WheelSegmentType.InsideWheel)
        {
            _wheel = new Lazy<ContainerNode>(() =>
                sceneProvider.SlotScene.FindById<ContainerNode>("wheel_1"));
            _wheelConfig = wheelConfig;
            _control = new Slot369WheelTickerSoundWrapper(sceneProvider);
        }

        public override void Initialize()
        {
            base.Initialize();
 // Wraps the Sectors list after base initialisation, so the stop target can be changed later
 // through SetSector.
 _innerSector = new DynamicWheelSector(Sectors);
        }

        protected override TransformModel GetWheelTransform()
        {
            return _wheel.Value.TransformModel;
        }

        public void StartRotating()
        {
            // Repeated calls are ignored until StopRotating clears the flag, so Start never runs
            // twice on the same spin.
            if (_rotatingFlag)
            {
                return;
            }

            _rotatingFlag = true;
            Start(_innerSector);
        }

        public void StopRotating(int sectorId)
        {
            _rotatingFlag = false;

            // The target sector is set before the idle state completes, so the states that follow
            // stop on sectorId.
            _innerSector.SetSector(sectorId);
            _idleState.Complete();
        }
        
        public void StartTicking()
        {
            _tickingFlag = true;
        }
        
        public void StopTicking()
        {
            _tickingFlag = false;
        }

        protected override void OnAngleChanged(float angle)
        {
            
            base.OnAngleChanged(angle);
 
            // Angle updates only produce ticks between StartTicking and StopTicking.
            if (!_tickingFlag)
            {
                return;
            }

            // A drop in angle is treated as a wrap past zero: the reference resets and one tick
            // plays. For example, with previous 350 and angle 5, the reference becomes 5.
            if (_previousAngle > angle)
            {
                _previousAngle = (int)angle;
                _control.Tick();
            }
            
            // A tick plays once the wheel has moved at least 30 degrees past the reference. For
            // example, at 0, 31 and 62 degrees each update ticks. Right after a wrap reset the
            // difference is below 1, so one update never ticks twice.
            if (angle - _previousAngle >= 30)
            {
                _previousAngle = (int)angle;
                _control.Tick();
            }
        }

        protected override IReadOnlyList<IWheelSector> CreateSectors()
        {
            // Groups the config entries by SectorId so entries with the same id share one content
            // object with a 0 value. Then one sector with the same 1f value is added per config
            // entry, in config order. For example, ids 0, 1, 0 give three sectors, and the first
            // and third share a single content.
            var builder = new RightCellWheelSectorBuilder();

            var groups = _wheelConfig.JackpotWheelSectors
                .GroupBy(item => item.SectorId)  // Группировка по SectorId
                .ToDictionary(
                    grouping => grouping.Key,  // Ключ - SectorId
                    grouping =>
                        new WheelSectorContent(
                            grouping.Key,
                            0
                        )
                );

            // Теперь добавляем секторы с учетом новых значений
            foreach (var item in _wheelConfig.JackpotWheelSectors)
            {
                builder.AddSector(1f, groups[item.SectorId]);
            }

            return builder.Build();
        }

        protected override IReadOnlyList<IWheelState> CreateStates()
        {
            // The builder has to run before IdleState is read, because Build is what assigns it.
            var container = new Slot369WheelStateBuilder();
            var states = container.Build(_wheelConfig);
            _idleState = container.IdleState;
            
            return states;
        }

        protected override ISectorDetector CreateSectorDetector()
        {
            return new RightDirectionSectorDetector();
        }
    }
}
