/*
 * Tracks expiration timers for machine feature user states, per machine by state id and across
 * machines by machine id. The per-machine aggregator wraps each state in a
 * MachineFeatureStateTimer and, on expiry, stops observing that state before raising
 * RewardExpired. The multi-machine aggregator creates a per-machine aggregator on first use,
 * relays its RewardExpired and discards it once it holds no states.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
namespace Slots.Common.MachinePurchase.Expiration {
	public class MachineFeatureStateTimerAggregator : IDisposable {
		readonly IDictionary<string, MachineFeatureStateTimer> _timers;
		public event Action<int, string, MachineFeatureUserState> RewardExpired;
		public IList<MachineFeatureUserState> ActualStates {
			get { return _timers.Select(tp => tp.Value.State).ToList(); }
		}
		public MachineFeatureStateTimerAggregator() {
			_timers = new ConcurrentDictionary<string, MachineFeatureStateTimer>();
		}
		/// <summary>
		/// The state is removed before RewardExpired is raised, so handlers already see
		/// ActualStates without it.
		/// </summary>
		private void OnStateExpired(MachineFeatureUserState state) {
			StopObservingState(state.Id);
			RewardExpired?.Invoke(state.MachineId, state.Id, state);
		}
		public void ObserveStateForExpiration(MachineFeatureUserState state) {
			// An id that is already observed is ignored, so repeat calls neither replace nor
			// restart its timer.
			if(!_timers.ContainsKey(state.Id)) {
				_timers[state.Id] = new MachineFeatureStateTimer(state);
				_timers[state.Id].Expired += OnStateExpired;
				// A state with no remaining time is registered, but its timer is not started here.
				if(state.RemainingMillis > 0)
					_timers[state.Id].Start();
			}
		}
		public void ObserveStatesForExpiration(IList<MachineFeatureUserState> states) {
			foreach(var timer in states) {
				ObserveStateForExpiration(timer);
			}
		}
		public void StopObservingState(string stateId) {
			// An unknown id only breaks into an attached debugger, then returns without change.
			if(!_timers.ContainsKey(stateId)) {
				if(Debugger.IsAttached)
					Debugger.Break();
				return;
			}
			_timers[stateId].Expired -= OnStateExpired;
			_timers[stateId].Stop();
			_timers[stateId].Dispose();
			_timers.Remove(stateId);
		}
		public void DisposeAllTimers() {
			// Keys are copied first because StopObservingState removes entries during the loop.
			foreach(var key in _timers.Keys.ToList()) {
				StopObservingState(key);
			}
		}
		public void Dispose() {
			DisposeAllTimers();
		}
	}
	public class MachinesFeatureStateTimerAggregator : IDisposable {
		readonly IDictionary<int, MachineFeatureStateTimerAggregator> _timers;
		public event Action<int, string, MachineFeatureUserState> RewardExpired;
		public IList<MachineFeatureUserState> ActualStates {
			get { return _timers.SelectMany(tp => tp.Value.ActualStates).ToList(); }
		}
		public MachinesFeatureStateTimerAggregator() {
			_timers = new ConcurrentDictionary<int, MachineFeatureStateTimerAggregator>();
		}
		public void ObserveStateForExpiration(int machineId, MachineFeatureUserState state) {
			InitAggregatorForSlot(machineId);
			_timers[machineId].ObserveStateForExpiration(state);
		}
		public void ObserveStatesForExpiration(int machineId, IList<MachineFeatureUserState> states) {
			InitAggregatorForSlot(machineId);
			_timers[machineId].ObserveStatesForExpiration(states);
		}
		public void StopObservingState(int machineId, string stateId) {
			if(!_timers.ContainsKey(machineId)) {
				if(Debugger.IsAttached)
					Debugger.Break();
				return;
			}
			_timers[machineId].StopObservingState(stateId);
			// A machine left with no observed states loses its aggregator; the next observe call
			// creates a fresh one.
			if(!_timers[machineId].ActualStates.Any()) {
				RemoveAggregatorForSlot(machineId);
			}
		}
		public void DisposeAllTimers(int machineId) {
			if(!_timers.ContainsKey(machineId))
				return;
			RemoveAggregatorForSlot(machineId);
		}

		void RemoveAggregatorForSlot(int machineId) {
			if(!_timers.ContainsKey(machineId))
				return;
			_timers[machineId].RewardExpired -= OnStateExpired;
			_timers[machineId].Dispose();
			_timers[machineId] = null;
			_timers.Remove(machineId);
		}
		void InitAggregatorForSlot(int machineId) {
			if(_timers.ContainsKey(machineId))
				return;
			_timers[machineId] = new MachineFeatureStateTimerAggregator();
			_timers[machineId].RewardExpired += OnStateExpired;
		}
		void OnStateExpired(int machineId, string stateId, MachineFeatureUserState state) {
			// The inner aggregator has already dropped the expired state, so an empty list means
			// that state was its last one.
			if(!_timers[machineId].ActualStates.Any()) {
				RemoveAggregatorForSlot(machineId);
			}
			RewardExpired?.Invoke(machineId, stateId, state);
		}
		public void Dispose() {
			// Iterates a copy of the keys since each DisposeAllTimers call removes its machine.
			foreach(var key in _timers.Keys.ToList()) {
				DisposeAllTimers(key);
			}
		}
	}
}
