/*
 * Shows a respin counter panel found by names from a naming convention. The text is updated
 * whenever the count changes. Each show, hide, update and decrement has an immediate form and an
 * interval-action form, for use in action sequences. Show and hide are skipped when there is no
 * panel; their action forms then become zero-length empty actions.
 */
using Monosyne.Actions.Interval;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Components;
using Monosyne.Ext;
using Monosyne.Actions;

namespace TelmeRia.Slot.RespinsSlot
{
	public class RespinCounterPanelComponent : RespinCounterPanelComponent<IRespinCounterNameConvention>
	{
		public RespinCounterPanelComponent(IRespinCounterNameConvention nameConvention) : base(nameConvention) { }
	}
	public class RespinCounterPanelComponent<TNameConvention> : SlotComponent, IRespinCounterPanel where TNameConvention : IRespinCounterNameConvention
	{
		protected ControlNode Panel;
		protected AbstractTextRendererNode Counter;
		protected ITextRenderer CounterTextLine;

		protected readonly TNameConvention NameConvention;

		/// <summary>
		/// Writes to the text only when a renderer is set, so values assigned before Initialize are
		/// just stored.
		/// </summary>
		protected int RespinCount
		{
			get { return _respinCount; }
			set
			{
				_respinCount = value;
				if (CounterTextLine != null)
					CounterTextLine.Text = _respinCount.ToString();
			}
		}
		private int _respinCount;

		public RespinCounterPanelComponent(TNameConvention nameConvention)
		{
			NameConvention = nameConvention;
		}

		/// <summary>
		/// The panel must exist in the slot scene, because the counter lookup runs on it directly.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();

			Panel = MachineEnvironment.SlotScene.FindById<ControlNode>(NameConvention.PanelName);
			Counter = Panel.FindById<AbstractTextRendererNode>(NameConvention.CounterTextName);
			CounterTextLine = Counter.TextRenderer;
		}

		public virtual void Show()
		{
			Panel?.PostStateMachineEvent(NameConvention.PanelShowState);
		}

		public virtual AbstractIntervalAction GetShowAction()
		{
			return Panel?.PostStateMachineEventAndWait(NameConvention.PanelShowState) ?? new EmptyIntervalAction(0f);
		}

		public void Show(int respinCount)
		{
			ManualUpdate(respinCount);
			Show();
		}

		/// <summary>
		/// The count is set when the sequence starts, not when the action is built, and then the
		/// show state is awaited.
		/// </summary>
		public virtual AbstractIntervalAction GetShowAction(int respinCount)
		{
			return new SequenceInterval(new FuncIntervalAction(() =>
				{
					ManualUpdate(respinCount);
				}),
				GetShowAction());
		}

		public virtual void ManualUpdate(int respinCount)
		{
			RespinCount = respinCount;
		}

		public virtual AbstractIntervalAction GetManualUpdateAction(int respinCount)
		{
			return new FuncIntervalAction(() => ManualUpdate(respinCount));
		}

		/// <summary>
		/// There is no lower bound: 0 goes to -1.
		/// </summary>
		public virtual void Decrement()
		{
			RespinCount--;
		}
		public virtual AbstractIntervalAction GetDecrementAction()
		{
			return new FuncIntervalAction(Decrement);
		}

		public virtual void Hide()
		{
			Panel?.PostStateMachineEvent(NameConvention.PanelHideState);
		}

		public virtual AbstractIntervalAction GetHideAction()
		{
			return Panel?.PostStateMachineEventAndWait(NameConvention.PanelHideState) ?? new EmptyIntervalAction(0f);
		}
	}
}
