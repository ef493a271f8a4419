using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot290.Character.State
{
    /// <summary>
    /// Puts the character node into one of several variants of a state, picked at random: the key is the state name
    /// pattern ("bg_win_{0}"), filled with one of the variant numbers.
    /// </summary>
    public class Slot290RandomEnumerationStateApplier : ISlot290StateApplier
    {
        private static readonly Random Random = new Random();

        private readonly List<int> _variants;

        public Slot290RandomEnumerationStateApplier(string key, List<int> variants)
        {
            Key = key;
            _variants = variants;
        }

        public string Key { get; }

        public Task ApplyAsync(AbstractNode node, CancellationToken token)
        {
            return node.PostStateMachineEventAsync(GetState(), token);
        }

        public void Apply(AbstractNode node)
        {
            node.PostStateMachineEvent(GetState());
        }

        private string GetState()
        {
            return string.Format(Key, _variants[Random.Next(_variants.Count)]);
        }
    }
}
