/*
 * Shows one task of a progression side panel as a widget that moves through intro, open, close and
 * complete states, with a progress bar whose fill and effects follow a booster flag. The async
 * methods post state events so callers can await them, and IsInState checks let repeated calls
 * return early. OpenWidget starts a cancellable auto-close wait. CloseWidget, a newer OpenWidget
 * or Dispose cancels it through the shared _widgetAutoCloseCts. SetProgress and UpdateBoosterState
 * share _boostOn and _achievedValue to decide when the boosted effect restarts.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;
using Monosyne.Tools;
using Monosyne.Utils;
using TaskCompletionSource = Slots.Common.TaskCompletionSource;

namespace ZALVETIA.Common.UI.UserInterface.ReelTravelers.SidePanel
{
	[NotUniquePerMoment(10)]
	[SceneResource("ReelTravelers/ProgressionPanel/taskItem.object", AsyncStates.NotLoaded)]
	public class ReelTravelersSidePanelTaskUiControl : LayoutElementUiControl
	{
		public static class States
		{
			public const string Empty = "empty";
			public const string Intro = "intro";
			public const string Default = "default";
			public const string Open = "open";
			public const string Close = "close";
			public const string Complite = "complite";
			public const string CompliteStatic = "compliteStatic";
			public const string IntroComplite = "introComplite";
			public const string Up = "up";
			public const string Normal = "normal";
			public const string Boosted = "boosted";
			public const string Off = "off";
			public const string On = "on";
		}

		/// <summary>
		/// Passed as the wait length to GameTimer.Wait, so an opened widget closes itself after ten
		/// seconds unless the wait is cancelled first.
		/// </summary>
		private const int WidgetAutoCloseTimeMs = 10000;
		private bool _boostOn;
		/// <summary>
		/// Last achieved value seen by SetProgress. It starts at 0, so the first boosted update
		/// with a nonzero achieved value restarts the boosted effect.
		/// </summary>
		private double _achievedValue;
		/// <summary>
		/// Belongs to the most recent OpenWidget call and is replaced on each open, which lets the
		/// earlier wait be cancelled.
		/// </summary>
		private CancellationTokenSource _widgetAutoCloseCts;

		protected ControlNode _widgetStates;
		protected ButtonNode _widgetButton;
		protected ContainerNode _pb;
		protected ContainerNode _num;
		protected MultilineBitmapTextNode _text;
		protected IReadOnlyCollection<SpriteNode> _widgetStatesopened;
		protected ProgressBarNode _progressBar;
		protected BitmapTextNode _textNum;
		protected ContainerNode _progressStates;
		protected ControlNode _fill;
		protected ControlNode _sweep_fx;
		protected ControlNode _boosted_fx;
		protected SpriteNode _fx;

		/// <summary>
		/// Covers all three complete variants. The regular check below means neither complete nor
		/// empty, so intro, default, open and close all count as regular.
		/// </summary>
		public bool WidgetIsInCompleteState => _widgetStates.IsInState("complite") || _widgetStates.IsInState("introComplite") || _widgetStates.IsInState("compliteStatic");
		private bool WidgetIsInOpenState => _widgetStates.IsInState("open");
		private bool WidgetIsInEmptyState => _widgetStates.IsInState("empty");
		private bool WidgetIsInRegularState => !WidgetIsInCompleteState && !WidgetIsInEmptyState;

		public event Action WidgetClick;

		public ReelTravelersSidePanelTaskUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
		{
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			_widgetButton.Clicked += () => WidgetClick?.Invoke();
		}

		public void SetGoalText(string text)
		{
			_text.TextRenderer.Text = text;
		}

		public void SetProgress(double achieved, double total)
		{
			// Totals up to 550 show a fraction in short notation. Larger totals show a truncated
			// percentage: 999 of 1000 gives 99.9, which is cast to 99%. A total of 0 takes the
			// fraction branch, so no division happens there.
			_textNum.TextRenderer.Text = total <= 550
				? $"{achieved.ToShortNotation("0.#")}/{total.ToShortNotation("0.#")}"
				: $"{(int)(achieved / total * 100)}%";

			_progressBar.Numeric.SetValues(0f, (float)achieved, (float)total);

			// While boosted, the boosted fill is re-sent on every update. The boosted effect
			// restarts, off then on, only when achieved differs from the previous value as judged
			// by IsDoubleEquals.
			if (_boostOn)
			{
				Fill_Boosted();
				if (!_achievedValue.IsDoubleEquals(achieved))
				{
					BoostedFx_Off();
					BoostedFx_On();
				}
			}

			// Updated even when boost is off, so turning boost on later compares against the
			// latest value.
			_achievedValue = achieved;
		}

		public Task SetRegularStateAsync(bool forceAnimation = false)
		{
			return ShowAsync(forceAnimation);
		}

		/// <summary>
		/// Turning boost on restarts the boosted effect. Turning it off switches the fill back to
		/// normal and restarts the sweep effect instead.
		/// </summary>
		public void UpdateBoosterState(bool boosterOn)
		{
			_boostOn = boosterOn;
			if (boosterOn)
			{
				Fill_Boosted();
				BoostedFx_Off();
				BoostedFx_On();
			}
			else
			{
				Fill_Normal();
				SweepFx_Off();
				SweepFx_On();
			}
		}

		/// <summary>
		/// Clears every event filter on the widget machine, including any added elsewhere, then
		/// registers a filter that completes the task when an itemCompleteReady event arrives;
		/// until then the task stays pending. TrySetResult makes later repeats of that event
		/// harmless. The filter stays registered until the filters are cleared again.
		/// </summary>
		public Task PlayCompleteIntroAnimationAsync()
		{
			if (WidgetIsInCompleteState)
			{
				return Task.CompletedTask;
			}

			var tcs = new TaskCompletionSource();
			_widgetStates.EventFilters.Clear();
			_widgetStates.EventFilters.Add(new EventFilterByEventName("itemCompleteReady", () => tcs.TrySetResult()));
			WidgetStates_Complite();
			return tcs.Task;
		}

		/// <summary>
		/// Unless forced, only an empty or complete widget replays the intro. It is first sent to
		/// empty, then intro is posted and its task returned.
		/// </summary>
		public Task ShowAsync(bool forceAnimation)
		{
			if (WidgetIsInRegularState && !forceAnimation)
			{
				return Task.CompletedTask;
			}

			WidgetStates_Empty();
			return _widgetStates.PostStateMachineEventAsync("intro");
		}

		/// <summary>
		/// An open widget first finishes its close. The widget is then sent to empty, and
		/// introComplite is posted through SetWidgetStateAsync.
		/// </summary>
		public async Task SetCompletedStateAsync(bool forceAnimation = false)
		{
			if (WidgetIsInCompleteState && !forceAnimation)
			{
				return;
			}

			await CloseWidgetAsync();
			WidgetStates_Empty();
			await SetWidgetStateAsync("introComplite");
		}

		/// <summary>
		/// Being async void, this gives control back to the caller right after the open event and
		/// the first await. The previous wait is cancelled before the new source is stored, so only
		/// the latest open can auto-close. The IsCancellationRequested check covers a wait that
		/// returns normally after a cancel, and a thrown cancellation is swallowed.
		/// </summary>
		public async void OpenWidget()
		{
			if (WidgetIsInOpenState)
			{
				return;
			}

			WidgetStates_Open();
			var autoCloseCts = new CancellationTokenSource();
			_widgetAutoCloseCts?.Cancel();
			try
			{
				_widgetAutoCloseCts = autoCloseCts;
				await GameTimer.Wait(WidgetAutoCloseTimeMs, FramePulse, autoCloseCts.Token);
				if (!autoCloseCts.IsCancellationRequested)
				{
					CloseWidget();
				}
			}
			catch (OperationCanceledException)
			{
			}
		}

		/// <summary>
		/// Does nothing unless the widget is open. Cancelling the wait first stops a pending
		/// OpenWidget from closing the widget again later.
		/// </summary>
		public void CloseWidget()
		{
			if (!WidgetIsInOpenState)
			{
				return;
			}

			_widgetAutoCloseCts?.Cancel();
			WidgetStates_Close();
		}

		/// <summary>
		/// Ignored in any complete state, so toggling cannot reopen a completed task.
		/// </summary>
		public void ToggleWidget()
		{
			if (WidgetIsInCompleteState)
			{
				return;
			}

			if (!WidgetIsInOpenState)
			{
				OpenWidget();
			}
			else
			{
				CloseWidget();
			}
		}

		/// <summary>
		/// Unlike CloseWidget, this leaves the auto-close wait running. When that wait ends,
		/// CloseWidget finds the widget no longer open and returns.
		/// </summary>
		private Task CloseWidgetAsync()
		{
			if (WidgetIsInOpenState)
			{
				return SetWidgetStateAsync("close");
			}

			return Task.CompletedTask;
		}

		/// <summary>
		/// Returns a completed task without posting when the machine is already in that state.
		/// </summary>
		private Task SetWidgetStateAsync(string state)
		{
			if (!_widgetStates.IsInState(state))
			{
				return _widgetStates.PostStateMachineEventAsync(state);
			}

			return Task.CompletedTask;
		}

		/// <summary>
		/// Cancels a pending auto-close so it cannot act on a disposed widget.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_widgetAutoCloseCts?.Cancel();
			}

			base.Dispose(disposing);
		}

		public void WidgetStates_Empty() => _widgetStates.StateMachine.SendEvent("empty");

		public void WidgetStates_Intro() => _widgetStates.StateMachine.SendEvent("intro");

		public void WidgetStates_Default() => _widgetStates.StateMachine.SendEvent("default");

		public void WidgetStates_Open() => _widgetStates.StateMachine.SendEvent("open");

		public void WidgetStates_Close() => _widgetStates.StateMachine.SendEvent("close");

		public void WidgetStates_Complite() => _widgetStates.StateMachine.SendEvent("complite");

		public void WidgetStates_CompliteStatic() => _widgetStates.StateMachine.SendEvent("compliteStatic");

		public void WidgetStates_IntroComplite() => _widgetStates.StateMachine.SendEvent("introComplite");

		public void WidgetButton_Up() => _widgetButton.StateMachine.SendEvent("up");

		public void Fill_Normal() => _fill.StateMachine.SendEvent("normal");

		public void Fill_Boosted() => _fill.StateMachine.SendEvent("boosted");

		public void SweepFx_Off() => _sweep_fx.StateMachine.SendEvent("off");

		public void SweepFx_On() => _sweep_fx.StateMachine.SendEvent("on");

		public void BoostedFx_Off() => _boosted_fx.StateMachine.SendEvent("off");

		public void BoostedFx_On() => _boosted_fx.StateMachine.SendEvent("on");

		/// <summary>
		/// The lookups are nested, each under a node found before it. FindAllById gathers every
		/// sprite with the id opened into a collection rather than a single node.
		/// </summary>
		protected override void InitializeComponents()
		{
			_widgetStates = _sceneObject.FindById<ControlNode>("widgetStates");
			_widgetButton = _widgetStates.FindById<ButtonNode>("widgetButton");
			_pb = _widgetStates.FindById<ContainerNode>("pb");
			_num = _widgetStates.FindById<ContainerNode>("num");
			_text = _widgetStates.FindById<MultilineBitmapTextNode>("text");
			_widgetStatesopened = _widgetStates.FindAllById<SpriteNode>("opened");
			_progressBar = _pb.FindById<ProgressBarNode>("progressBar");
			_textNum = _num.FindById<BitmapTextNode>("textNum");
			_progressStates = _progressBar.FindById<ContainerNode>("progressStates");
			_fill = _progressStates.FindById<ControlNode>("fill");
			_sweep_fx = _progressStates.FindById<ControlNode>("sweep_fx");
			_boosted_fx = _progressStates.FindById<ControlNode>("boosted_fx");
			_fx = _boosted_fx.FindById<SpriteNode>("fx");
			base.InitializeComponents();
		}
	}
}
