/*
 * Drives the free-spin counter node in the scene from free-spin messages. Start and Recovery put
 * it in its static state, UpdateCount writes the CurrentFreeSpins value and plays a win state on a
 * retrigger, and End hides it. The nodes are looked up in Initialize, so the handlers rely on
 * Initialize having run first.
 */
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot262.FreeSpinCounter
{
    internal class Slot262FreeSpinCounterComponent : ListenerSlotComponent, IListener<Start>, IListener<Recovery>, IListener<UpdateCount>,
                                                     IListener<End>
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly ISpinStopFooter _spinStopFooter;

        private AbstractNode _fsCounterNode;
        private AbstractTextRendererNode _fsCounterText;

        public Slot262FreeSpinCounterComponent(IResponseProvider<SpinResponse> responseProvider,
                                               ISlotSceneProvider slotSceneProvider,
                                               ISpinStopFooter spinStopFooter)
        {
            _responseProvider = responseProvider;
            _slotSceneProvider = slotSceneProvider;
            _spinStopFooter = spinStopFooter;
        }

        public override void Initialize()
        {
            base.Initialize();
            _fsCounterNode = _slotSceneProvider.SlotScene.FindById<AbstractNode>("counter");
            // The text node is searched for inside the counter node, not in the whole scene.
            _fsCounterText = _fsCounterNode.FindById<AbstractTextRendererNode>("amount");
        }

        public void Handle(Start message)
        {
            _fsCounterNode.PostStateMachineEvent("static");
        }

        public void Handle(Recovery message)
        {
            _fsCounterNode.PostStateMachineEvent("static");
        }

        public void Handle(UpdateCount message)
        {
            // Every count update turns off scatter mode on the footer.
            _spinStopFooter.SetScatterMode(false);
            _fsCounterText.TextRenderer.Text = message.CurrentFreeSpins.ToCommaSeparatedString();
            if (IsFreeSpinsRetrigger())
            {
                // Static is posted before win, so the win event always follows a return to static.
                _fsCounterNode.PostStateMachineEvent("static");
                _fsCounterNode.PostStateMachineEvent("win");
            }
        }

        /// <summary>
        /// A retrigger means a previous response existed with free spins and the current one has at
        /// least as many. Examples: previous 3, current 3 gives true; previous 3, current 2 gives
        /// false; previous 0 gives false.
        /// </summary>
        private bool IsFreeSpinsRetrigger()
        {
            return _responseProvider.Previous != null
                && _responseProvider.Previous.FreeSpins.Count > 0
                && _responseProvider.Current.FreeSpins.Count >= _responseProvider.Previous.FreeSpins.Count;
        }

        /// <summary>
        /// End hides the counter.
        /// </summary>
        public void Handle(End message)
        {
            _fsCounterNode.PostStateMachineEvent("hide");
        }
    }
}
