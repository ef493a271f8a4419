/*
 * Finds the applier whose Key equals the state string and runs it, either synchronously or as a
 * task, on the node the provider returns at the time of the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot290.Character.State;
using TelmeRia.Slot.Slot.Slot290.Utils.Node;

namespace TelmeRia.Slot.Slot.Slot290.Character
{
    /// <summary>
    /// Plays the states of the slot 290 character (the panther): each state is applied by the state applier
    /// registered under its key ("bg_idle_1", "rs_win_{0}", "bg_nudge_1_up"...).
    /// </summary>
    public class Slot290CharacterController
    {
        private readonly ISlot290NodeSceneProvider _nodeProvider;
        private readonly IReadOnlyList<ISlot290StateApplier> _stateAppliers;

        public Slot290CharacterController(ISlot290NodeSceneProvider nodeProvider, IEnumerable<ISlot290StateApplier> stateAppliers)
        {
            _nodeProvider = nodeProvider;
            // Copied once, so the given sequence is enumerated only here.
            _stateAppliers = stateAppliers.ToList();
        }

        public void ProcessCharacter(string state)
        {
            GetApplier(state).Apply(_nodeProvider.GetNode());
        }

        public Task ProcessCharacterAsync(string state, CancellationToken token)
        {
            return GetApplier(state).ApplyAsync(_nodeProvider.GetNode(), token);
        }

        private ISlot290StateApplier GetApplier(string state)
        {
            // The match is exact and case-sensitive. With duplicate keys the first registered
            // applier wins, and an unknown state throws ArgumentException. Pattern keys such as
            // "bg_win_{0}" are matched as written, not after formatting.
            return _stateAppliers.FirstOrDefault(x => x.Key == state)
                   ?? throw new ArgumentException($"No character state \"{state}\" is registered", nameof(state));
        }
    }
}
