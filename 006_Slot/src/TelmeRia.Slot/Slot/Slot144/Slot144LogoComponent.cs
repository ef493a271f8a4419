/*
 * Switches the logo panel's state machine among the default, base game, free spins and empty
 * states as bonus, free-spin and recovery events arrive, and keeps the free-spins counter text
 * current. Game-state events are subscribed in Initialize and removed in Deinitialize, and
 * SetPanelMode posts an event only when the mode actually changes.
 */
using TelmeRia.Slot.Components;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot144
{
	internal class Slot144LogoComponent : ListenerSlotComponent,
											IListener<Recovery>, IListener<Start>, IListener<End>, IListener<UpdateCount>, IListener<BonusFinished>
	{
		/// <summary>
		/// Reset to Default in Initialize, so the first other mode always posts.
		/// </summary>
		private PanelState _panelState;
		private ControlNode _logoPanel;
		
		private readonly string _logoPanelId;
		
		private const string FreeSpinsCounterId = "fs_counter";
		private AbstractTextRendererNode _freeSpinsCounter;
		
		private const string DefaultLogoStateId = "default";
		private const string EmptyLogoStateId = "empty";
		private const string BaseGameLogoStateId = "base_game";
		private const string FreeSpinsLogoStateId = "free_spins";
		
		enum PanelState
		{
			Default,
			FreeSpins,
			RegularSpins,
			Bonus
		}
		
		public Slot144LogoComponent(string logoId = "logo")
		{
			_logoPanelId = logoId;
		}
		
		public override void Initialize()
		{
			base.Initialize();
			_panelState = PanelState.Default;
			_logoPanel = MachineEnvironment.SlotScene.FindById<ControlNode>(_logoPanelId);
			_freeSpinsCounter = MachineEnvironment.SlotScene.FindById<AbstractTextRendererNode>(FreeSpinsCounterId);

			GameStateMachine.Bonus.Entered += OnBonusEntered;
			GameStateMachine.BonusRecovery.Entered += OnBonusRecovery;
			GameStateMachine.MakeRequestToStopScatter.Triggered += InitFreeSpinsText;
		}

		/// <summary>
		/// When a scatter stop is requested, shows the awarded free-spins count, unless free spins
		/// are already running and UpdateCount is setting the text.
		/// </summary>
		private void InitFreeSpinsText(Monosyne.Events.Event obj)
		{
			if (_panelState == PanelState.FreeSpins)
				return;

			_freeSpinsCounter.TextRenderer.Text = SpinResult.freeSpins.ToString();
		}

		public override void Deinitialize()
		{
			if (GameStateMachine != null)
			{
				GameStateMachine.Bonus.Entered -= OnBonusEntered;
				GameStateMachine.BonusRecovery.Entered -= OnBonusRecovery;
				GameStateMachine.MakeRequestToStopScatter.Triggered -= InitFreeSpinsText;
			}

			base.Deinitialize();
		}

		private void OnBonusEntered()
		{
			SetPanelMode(PanelState.Bonus);
		}
		
		private void OnBonusRecovery()
		{
			SetPanelMode(PanelState.Bonus);
		}
		
		public void Handle(Recovery message)
		{
			SetPanelMode(PanelState.FreeSpins);
		}
		
		public async void Handle(Start message)
		{
			// The logo switches only after the message's awaiter task completes.
			await message.Awaiter.Task;
			SetPanelMode(PanelState.FreeSpins);
		}

		public void Handle(End message)
		{
			SetPanelMode(PanelState.RegularSpins);
		}
		
		public void Handle(UpdateCount message)
		{
			SetPanelMode(PanelState.FreeSpins);
			// The text is updated on every message, even when the mode is unchanged.
			_freeSpinsCounter.TextRenderer.Text = message.CurrentFreeSpins.ToString();
		}
		
		public void Handle(BonusFinished message)
		{
			SetPanelMode(PanelState.RegularSpins);
		}

		/// <summary>
		/// Repeating the current mode posts nothing, so events such as UpdateCount can call this on
		/// every message.
		/// </summary>
		private void SetPanelMode(PanelState state)
		{
			if (_panelState == state)
			{
				return;
			}
			_panelState = state;
			
			_logoPanel.PostStateMachineEvent(GetNewPanelState(state));
		}

		private string GetNewPanelState(PanelState state)
		{
			// Bonus maps to the empty state, and Default falls through to default.
			return state switch
			{
				PanelState.FreeSpins => FreeSpinsLogoStateId,
				PanelState.RegularSpins => BaseGameLogoStateId,
				PanelState.Bonus => EmptyLogoStateId,
				_ => DefaultLogoStateId
			};
		}
	}
}
