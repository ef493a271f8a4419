/*
 * Flies a progress icon to a target node. A fly control made by the factory is added under the
 * scene's fly_holder container, the fly sound plays, and the frame pulse runs the control's fly
 * action. The holder is looked up once, on first use.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot290.Utils.Sound;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Progress
{
    /// <summary>
    /// Slot 311's flight of a progress icon to its target, as slot 313's (from the scene's fly_holder), with the sound
    /// its module gives (the watermark's show) as the icon sets off.
    /// </summary>
    public class Slot311FlyProgressProcessor : ISlot237FlyProgressProcessor
    {
        private readonly ISlot237FlyProgressFactory _flyControlFactory;
        private readonly ISlot290SoundPlayer _flySound;
        private readonly Lazy<ContainerNode> _flyHolder;
        private readonly IFramePulse _pulse;

        public Slot311FlyProgressProcessor(ISlot237FlyProgressFactory flyControlFactory, ISlotSceneProvider slotSceneProvider,
            IFramePulse pulse, ISlot290SoundPlayer flySound)
        {
            _flyControlFactory = flyControlFactory;
            _flySound = flySound;
            _pulse = pulse;

            _flyHolder = new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>("fly_holder"));
        }

        public async Task MoveProgressToAsync(IconIndex icon, AbstractNode target, CancellationToken token)
        {
            var flyHolder = _flyHolder.Value;
            // The control is built from the holder's and the target's transforms. If creation
            // throws or is cancelled, nothing has been added to the holder yet.
            var flyObjectControl = await _flyControlFactory.CreateAsync(icon, flyHolder.TransformModel, target.TransformModel, token);

            flyHolder.AddChild(flyObjectControl.Node);
            _flySound.PlaySound();
            try
            {
                await _pulse.StartActionAsync(flyObjectControl.GetFlyAction(target), token);
                // This runs only when the flight completes. The finally block detaches the node
                // whether the flight finishes, is cancelled or throws.
                flyObjectControl.PostEvent("empty");
            }
            finally
            {
                flyHolder.RemoveChild(flyObjectControl.Node);
            }
        }
    }
}
