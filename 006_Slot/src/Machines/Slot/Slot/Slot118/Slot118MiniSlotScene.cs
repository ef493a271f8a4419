/*
 * Loads one mini slot's scene object by its number, attaches it to that slot's holder on the main
 * scene, and exposes the logo state changes, the win counter and the jackpot firework action.
 * Initialize must run before any other member, because it fills all node fields. Dispose(int)
 * removes the scene only when the index matches this slot or is 0.
 */
using System;
using TelmeRia.Shared;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot118
{
    internal class Slot118MiniSlotScene : IDisposable
    {
        /// <summary>
        /// Milliseconds over which the win text counts up to the amount.
        /// </summary>
        public static readonly int DigitAnimationDuration = 1000;
        private const string JackpotState = "jackpot";
        private const string X5WinState = "x5win";
        
        private readonly IResourceFactory _resourceFactory;
        private readonly int _miniSlotIndex;
        protected ContainerNode MiniSlotScene;
        private ContainerNode _miniSlotInsideLogo;
        private ControlNode _jackpotFirework;
        private AbstractTextRendererNode _winTextBox;

        public Slot118MiniSlotScene(int miniSlotIndex, IResourceFactory resourceFactory)
        {
            _miniSlotIndex = miniSlotIndex;
            _resourceFactory = resourceFactory;
        }

        public virtual void Initialize(ContainerNode slotScene)
        {
            // The resource path contains the slot number, e.g. slot/slot2.object for mini slot 2.
            // A failed load throws at once.
            MiniSlotScene = Utils.Load(_resourceFactory, $"slot/slot{_miniSlotIndex}.object");
            if (MiniSlotScene == null)
            {
                throw new NullReferenceException("_miniSlotScene = null");
            }
            
            _jackpotFirework = MiniSlotScene.BfSearch<ControlNode>("win_jackpot");
            _miniSlotInsideLogo = MiniSlotScene.FindById<ContainerNode>($"logo{_miniSlotIndex}");
            _winTextBox = _miniSlotInsideLogo.FindById<AbstractTextRendererNode>("total_win");
            // The counter starts at "0", so ShowWinLogo animates up from zero on the first win.
            _winTextBox.TextRenderer.Text = "0";

            // The scene is added under the slot_holder inside slot_N on the main scene, matching
            // this mini slot's number.
            var mainContainer = slotScene.BfSearch<ContainerNode>($"slot_{_miniSlotIndex}")
                .FindById<ContainerNode>("slot_holder");
            mainContainer.AddChild(MiniSlotScene);
        }

        public AbstractIntervalAction GetJackpotAction()
        {
            return _jackpotFirework.PostStateMachineEventAndWait(JackpotState);
        }

        public void ShowDefaultLogo()
        {
            _miniSlotInsideLogo.PostStateMachineEvent("default");
        }

        public void ShowAnimatedLogo()
        {
            _miniSlotInsideLogo.PostStateMachineEvent("anim");
        }

        public void ShowWinLogo(long winAmount, MiniSlotWinType winType)
        {
            _miniSlotInsideLogo.PostStateMachineEvent(GetWinStateNameByWinType(winType));
            _winTextBox.AnimateDigitValue(winAmount, DigitAnimationDuration);
        }

        protected virtual string GetWinStateNameByWinType(MiniSlotWinType winType)
        {
            // X5 maps to the x5win state; every other type, including Jackpot and None, maps to
            // "win".
            return MiniSlotWinType.X5 == winType ? X5WinState : $"win";
        }

        /// <summary>
        /// Does nothing here; derived scenes can override it.
        /// </summary>
        public virtual void UpdateSpinCounter(int value)
        {
        }

        public virtual void Dispose()
        {
            MiniSlotScene?.RemoveFromParentAndDispose();
        }

        public virtual void Dispose(int miniSlotIndex)
        {
            // For example, a scene for slot 2 is removed by Dispose(2) or Dispose(0) but kept by
            // Dispose(3).
            if(miniSlotIndex != _miniSlotIndex && miniSlotIndex != 0)
                return;
            Dispose();
        }
    }
}
