/*
 * Drives one sticky respin coin's scene object by posting named events to its state machine, which
 * moves it between paw and coin looks. Methods that return an AbstractIntervalAction post the
 * event and hand back an action that waits on it, so callers can sequence them; void methods post
 * the event and return at once. The coin's displayed value and its value or jackpot look are set
 * together from the tuple built by Slot401StickyCoinDataProvider.
 */
using System;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins.Ui
{
    [SlotResource("slot/sticky_respins/scene.object")][NotUniquePerMoment(15)]
    public class Slot401StickyCoinUiControl : UiControl
    {
        /// <summary>
        /// These event names are what the scene's state machines receive, so they must match the
        /// names in the scene resource.
        /// </summary>
        private const string PawStaticState = "paw_static";
        private const string PawIdleState = "paw_idle";
        private const string PawTransformState = "paw_transform";
        private const string PawDimmedState = "paw_dimmed";
        private const string CoinCollectState = "coin_collect";
        private const string ValueState = "value";
        private const string ScatValue = "scat_value";
        private const string CoinTxt = "coin_txt";
        private const string CoinIdleState = "coin_idle";
        private const string CoinStaticState = "coin_static";

        private ControlNode _internalStatesNode;

        public Slot401StickyCoinUiControl(AbstractNode rootNode) : base(rootNode) { }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            // The cast uses as, so a scene object that is not a ControlNode leaves this null and
            // every later call throws.
            _internalStatesNode = _sceneObject as ControlNode;
        }

        public AbstractIntervalAction PawStatic()
        {
            return _internalStatesNode.PostStateMachineEventAndWait(PawStaticState);
        }

        public AbstractIntervalAction PawIdleAction()
        {
            return _internalStatesNode.PostStateMachineEventAndWait(PawIdleState);
        }

        public void PawIdle()
        {
            _internalStatesNode.PostStateMachineEvent(PawIdleState);
        }

        public void PawDimmed()
        {
            _internalStatesNode.PostStateMachineEvent(PawDimmedState);
        }

        public AbstractIntervalAction PawTransform()
        {
            return _internalStatesNode.PostStateMachineEventAndWait(PawTransformState);
        }

        public AbstractIntervalAction SetStickyValue(Tuple<int, string, long> data)
        {
            // Item3 is the price, formatted with ToShortenedStringDigitsEx(3). Item2 is the state
            // name, either "value" or a jackpot name, and it is posted to the scat_value child.
            _internalStatesNode.FindById<BitmapTextNode>(CoinTxt).TextRenderer.Text =  data.Item3.ToShortenedStringDigitsEx(3);
            return _internalStatesNode.FindById<ControlNode>(ScatValue).PostStateMachineEventAndWait(data.Item2);
        }

        public AbstractIntervalAction CoinIdleAction()
        {
            return _internalStatesNode.PostStateMachineEventAndWait(CoinIdleState);
        }

        public void CoinStatic()
        {
            _internalStatesNode.PostStateMachineEvent(CoinStaticState);
        }

        /// <summary>
        /// Resets the coin to its static look with blank text and the plain "value" state on
        /// scat_value, which undoes any jackpot look set by SetStickyValue.
        /// </summary>
        public void CoinStaticWithNoValue()
        {
            _internalStatesNode.PostStateMachineEvent(CoinStaticState);
            _internalStatesNode.FindById<BitmapTextNode>(CoinTxt).TextRenderer.Text = "";
            _internalStatesNode.FindById<ControlNode>(ScatValue).PostStateMachineEvent(ValueState);
        }

        public void CoinIdle()
        {
            _internalStatesNode.PostStateMachineEvent(CoinIdleState);
        }

        public AbstractIntervalAction CoinCollectAction()
        {
            return _internalStatesNode.PostStateMachineEventAndWait(CoinCollectState);
        }
    }
}
