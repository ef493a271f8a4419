/*
 * Keeps the numbers drawn on the fast-cash icons, icon index 0, up to date. Initialize builds one
 * value provider per reel from the static and animated icon-0 nodes, so Load and
 * ProcessEnvironment must run before it. When the game enters init, every reel shows the current
 * bet. After each request, win lines indexed 0 that have a single icon position set that reel's
 * value to the win amount.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using System.Linq;
using ReelsEngine;
using TelmeRia.Core.BaseGame.GameStateMachine.States;

namespace TelmeRia.Slot.Slot.Slot77
{
    internal class JekyllsJackpotFastCashComponent : EnvironmentComponent
    {
        private IGraphicsSlotParams _slotParams;
        private IIconModel _iconModel;
        private JekyllsJackpotIconsValueProvider[] _icons;

        public override void Load(LoadContext context)
        {
            _slotParams = context.SlotParams;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.MakeRequest.ParamedExited += MakeRequestOnParamedExited;
            GameStateMachine.InitGame.ParamedEntering += InitGameOnParamedEntered;
        }

        public override void Unsubscribe()
        {
            // Guards against unsubscribing when no state machine was ever attached.
            if (GameStateMachine != null)
            {
                GameStateMachine.MakeRequest.ParamedExited -= MakeRequestOnParamedExited;
                GameStateMachine.InitGame.ParamedEntering -= InitGameOnParamedEntered;
            }
        }

        public override void ProcessEnvironment()
        {
            _iconModel = MachineEnvironment.IconModel;
        }

        public override void Initialize()
        {
            // Depends on _slotParams from Load and _iconModel from ProcessEnvironment; both are
            // null until those have run.
            _icons = new JekyllsJackpotIconsValueProvider[_slotParams.ReelCount];
            for (int i = 0; i < _slotParams.ReelCount; i++)
            {
                _icons[i] = new JekyllsJackpotIconsValueProvider(_iconModel.Icon(0, false, i),
                    _iconModel.Icon(0, true, i));
            }
        }

        private void InitGameOnParamedEntered(SpinResponse current, SpinResponse previous)
        {
            foreach (var icon in _icons)
            {
                icon.SetValue(current.Bet.Value);
            }
        }

        private void MakeRequestOnParamedExited(SpinResponse current, SpinResponse previous)
        {
            // Only win lines with LineIndex 0 and exactly one icon position are handled here.
            foreach (var line in current.WinLines.Where(line => line.LineIndex == 0 && line.IconsIndexes.Count == 1))
            {
                // Icon positions are row-major, so index % reel count gives the reel: with 5
                // reels, index 7 belongs to reel 2.
                _icons[line.IconsIndexes[0] % current.ViewReels.Count].SetValue(line.WinAmount);
            }
        }
    }
}
