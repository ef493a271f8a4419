/*
 * A scene-backed sticky icon whose animations are run by posting named events to its control
 * node's state machine. InitializeComponents casts the scene object to a ControlNode and caches
 * the text nodes used by the fake reels and the scatter win. This must happen before any
 * transition method is called, because every one of them uses that node. The spin transition picks
 * one of three strip variants from a counter that all icons share.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot348.StickyIcons
{
    [SlotResource("slot/stickyicon/scene.object")]
    [NotUniquePerMoment(20)]
    public class Slot348StickyIcon : UiControl, IMovableIcon, IDisposable
    {
        private ControlNode _controlNode;

        private const string ScatterTxtTemplate = "txt_";
        private const string ScatterWinTxtId = "txt_scat";

        private const string TransitionInState = "transition_in";

        private const string TransitionSpinState = "transition_spin";

        private const string TransitionScatState = "transition_scat";

        private const string TransitionOutState = "transition_out";

        private const string TransitionMiniState = "transition_mini";
        private const string TransitionMinorState = "transition_minor";
        private const string TransitionMajorState = "transition_major";

        private const int FakeReelsScatterTxtCount = 4;
        private const int FakeReelsStrips = 3;

        /// <summary>
        /// Static, so all icons share one rotating strip index and neighbouring icons spin on
        /// different strips.
        /// </summary>
        private static int CurrentFakeReelStrip;
        public event Action TransitedIn;
        public event Action<int> TransitedOut;
        public AbstractNode Node => this;

        public Point CurrentPosition { get; set; }

        public List<BitmapTextNode> FakeReelsScatterTxtNodes { get; private set; }

        public BitmapTextNode ScatterWinTxtNode { get; private set; }

        public Slot348StickyIcon(AbstractNode rootNode)
            : base(rootNode)
        {
        }
        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // Every transition method below depends on this cast; the scene object must be a
            // ControlNode.
            _controlNode = (ControlNode)_sceneObject;

            InitializeScatterTextNodes();
        }

        /// <summary>
        /// The returned task completes when the node's state machine finishes the "transition_in"
        /// event or the token cancels it.
        /// </summary>
        public Task TransitionIn(CancellationToken token) => _controlNode.PostStateMachineEventAsync(TransitionInState, token);

        public void ToIdle()
        {
            _controlNode.PostStateMachineEvent("idle");
        }

        public Task ToSpinTransitionAsync(CancellationToken token)
        {
            // Example: with the counter at 0, three calls post "transition_spin_0",
            // "transition_spin_1" and "transition_spin_2". A fourth call wraps back to
            // "transition_spin_0".
            string state = TransitionSpinState + $"_{CurrentFakeReelStrip}";
            CurrentFakeReelStrip = (CurrentFakeReelStrip + 1) % FakeReelsStrips;
            return _controlNode.PostStateMachineEventAsync(state, token);
        }

        public Task ToTransitionScatAsync(CancellationToken token) => _controlNode.PostStateMachineEventAsync(TransitionScatState, token);

        public Task ToTransitionWildAsync(CancellationToken token) => _controlNode.PostStateMachineEventAsync(TransitionOutState, token);
        public Task ToTransitionMiniAsync(CancellationToken token) => _controlNode.PostStateMachineEventAsync(TransitionMiniState, token);
        public Task ToTransitionMinorAsync(CancellationToken token) => _controlNode.PostStateMachineEventAsync(TransitionMinorState, token);
        public Task ToTransitionMajorAsync(CancellationToken token) => _controlNode.PostStateMachineEventAsync(TransitionMajorState, token);

        /// <summary>
        /// Collects "txt_0" to "txt_3" in index order, so list position i holds the node named
        /// "txt_" plus i. It also caches the separate "txt_scat" node.
        /// </summary>
        private void InitializeScatterTextNodes()
        {
            FakeReelsScatterTxtNodes = new List<BitmapTextNode>();

            for (int i = 0; i < FakeReelsScatterTxtCount; i++)
            {
                var node = _controlNode.FindById<BitmapTextNode>(ScatterTxtTemplate + i.ToString());
                FakeReelsScatterTxtNodes.Add(node);
            }

            ScatterWinTxtNode = _controlNode.FindById<BitmapTextNode>(ScatterWinTxtId);
        }
    }
}
