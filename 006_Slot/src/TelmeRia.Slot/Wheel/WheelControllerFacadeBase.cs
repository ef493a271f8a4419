/*
 * Builds a WheelController from parts that a subclass supplies. Initialize asks the subclass for
 * sectors, states and a sector detector, creates the controller with the frame pulse, start sector
 * and segment type, then gets the transform to rotate. The controller's angle changes are written
 * to that transform, and its sector changes go to the sound handler. Start, WaitStopAsync, Sectors
 * and both events all go through the controller, so Initialize must run before any of them.
 * Dispose unhooks both handlers and disposes the controller, and it does nothing if Initialize
 * never ran.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Models;

namespace TelmeRia.Slot.Wheel
{
    /// <summary>
    /// A slot's wheel: the concrete facade gives the sectors, the rotation states, the sector detector and the wheel's
    /// transform; Initialize builds the WheelController from them, whose angle turns the wheel and whose sector changes
    /// go to the sound handler.
    /// </summary>
    public abstract class WheelControllerFacadeBase : IDisposable
    {
        protected readonly IFramePulse _framePulse;
        protected readonly int _startSectorIndex;
        protected readonly WheelSegmentType _segmentType;

        protected WheelControllerFacadeBase(IFramePulse framePulse, IWheelSectorChangedSoundHandler sectorChangedSoundHandler,
            int startSectorIndex = 0, WheelSegmentType segmentType = WheelSegmentType.StartAngle)
        {
            _framePulse = framePulse;
            SectorChangedSoundHandler = sectorChangedSoundHandler;
            _startSectorIndex = startSectorIndex;
            _segmentType = segmentType;
        }

        protected IWheelSectorChangedSoundHandler SectorChangedSoundHandler { get; }

        protected TransformModel WheelTransform { get; set; }

        public WheelController WheelController { get; protected set; }

        public IReadOnlyList<IWheelSector> Sectors => WheelController.Sectors;

        /// <summary>The wheel controller's state changes (its rotation states: acceleration, drop, ...).</summary>
        public event Action<IWheelState> StateChanged
        {
            add => WheelController.StateChanged += value;
            remove => WheelController.StateChanged -= value;
        }

        /// <summary>The wheel controller's stop, with the sector it stopped on.</summary>
        public event Action<IWheelSector> WheelStopped
        {
            add => WheelController.WheelStopped += value;
            remove => WheelController.WheelStopped -= value;
        }

        public virtual void Initialize()
        {
            WheelController = new WheelController(_framePulse, CreateSectors(), CreateStates(), CreateSectorDetector(),
                _startSectorIndex, _segmentType);
            // This is the only call that asks the subclass for the transform, once per Initialize.
            WheelTransform = GetWheelTransform();
            WheelController.AngleChanged += OnAngleChanged;
            WheelController.SectorChanged += SectorChangedSoundHandler.HandleSectorChanged;
            // Pushes the controller's current angle to the transform right away, so the wheel is
            // drawn at its initial angle before any AngleChanged event.
            OnAngleChanged(WheelController.CurrentAngle);
        }

        public void Start(IWheelSector stopSector)
        {
            WheelController.Start(stopSector);
        }

        public Task<IWheelSector> WaitStopAsync()
        {
            return WheelController.WaitStopAsync();
        }

        protected virtual void OnAngleChanged(float angle)
        {
            // If the subclass gives no transform, angle changes are dropped.
            if (WheelTransform != null)
            {
                WheelTransform.Angle = angle;
            }
        }

        protected abstract TransformModel GetWheelTransform();

        protected abstract IReadOnlyList<IWheelSector> CreateSectors();

        protected abstract IReadOnlyList<IWheelState> CreateStates();

        protected abstract ISectorDetector CreateSectorDetector();

        public virtual void Dispose()
        {
            if (WheelController == null)
            {
                return;
            }

            WheelController.AngleChanged -= OnAngleChanged;
            // SectorChangedSoundHandler is get-only, so this removes the same handler that
            // Initialize added.
            WheelController.SectorChanged -= SectorChangedSoundHandler.HandleSectorChanged;
            WheelController.Dispose();
        }
    }
}
