/*
 * After the base panel has set up its inner jackpots, Initialize looks for the social jackpot
 * nodes by carrying the jackpot_ numbering on past JackpotCount, and keeps each node and its
 * Slot166JackpotItem at the same index in two lists. Initialize has to run before the other
 * methods, or both lists are empty. GetSocialJackpotItem then reads the item list, and
 * SetSocialJackpotPanelDimmedState posts a state to every node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TelmeRia.Slot.Components.InnerJackpot;
using TelmeRia.Slot.Slot.Slot166.Jackpot;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot170.Jackpot
{
    /// <summary>
    /// 170's inner jackpot panel: the inner jackpots jackpot_0 ... of InnerJackpotPanel, and after them the social
    /// jackpots (jackpot_8, jackpot_9), each a Slot166JackpotItem, dimmed while not active at the current bet.
    /// </summary>
    internal class Slot170InnerJackpotPanel : InnerJackpotPanel, ISocialJackpotPanel
    {
        private const string DimmedState = "dimmed";

        private readonly ContainerNode _scene;
        private readonly List<ContainerNode> _socialJackpotNodes = new List<ContainerNode>();
        private readonly List<Slot166JackpotItem> _socialJackpotItems = new List<Slot166JackpotItem>();

        public Slot170InnerJackpotPanel(ContainerNode scene, CancellationTokenSource cancellationTokenSource,
            int jackpotCount, List<string> jackpotNames)
            : base(scene, cancellationTokenSource, jackpotCount, jackpotNames)
        {
            _scene = scene;
        }

        public override void Initialize()
        {
            base.Initialize();

            for (var i = 0; i < Slot170Constants.SocialJackpotCount; i++)
            {
                // Social indexes continue after the inner ones: with JackpotCount 8, i = 0 and 1
                // look up jackpot_8 and jackpot_9.
                var index = JackpotCount + i;
                var node = _scene.BfSearch<ContainerNode>($"jackpot_{index}");
                if (node == null)
                {
                    // A missing node ends the search instead of being skipped, so any later social
                    // nodes are ignored and the two lists always keep the same length.
                    break;
                }

                _socialJackpotNodes.Add(node);
                _socialJackpotItems.Add(new Slot166JackpotItem(node, index));
            }
        }

        public Slot166JackpotItem GetSocialJackpotItem(int index)
        {
            // ElementAtOrDefault returns null for a negative or too large index rather than
            // throwing.
            return _socialJackpotItems.ElementAtOrDefault(index);
        }

        public void SetSocialJackpotPanelDimmedState(Func<int, bool> func, string state)
        {
            for (var i = 0; i < _socialJackpotNodes.Count; i++)
            {
                // func receives the position in the list (0 for the first social jackpot), not the
                // jackpot_ number; false posts "dimmed" and true posts the caller's state.
                _socialJackpotNodes[i].PostStateMachineEvent(func(i) ? state : DimmedState);
            }
        }
    }
}
