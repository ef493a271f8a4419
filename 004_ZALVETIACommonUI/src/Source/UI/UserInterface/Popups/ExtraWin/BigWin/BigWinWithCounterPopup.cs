/*
 * Drives the big-win popup scene variant that has a win counter through a chain of nested
 * state-machine nodes. InitializeComponents resolves each node inside the one found before it.
 * Each public method then sends one fixed event name from States to one of those nodes, so outside
 * code steers popup, animation, counter and sound states separately. Deinitialization publishes a
 * BigWin extra-win event and then drops the publisher.
 */
using TelmeRia.Core.ReelNetAPI;
using ZALVETIA.Common.UI.Model.Palace;
using Slots.Common;
using ZALVETIA.Common.UserInterface.Challenges;
using Slots.Common.Scene.Resources;
using EventStream;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using System.Runtime.CompilerServices;
using Monosyne.Faa.IF;
using XLog;

namespace ZALVETIA.Common.UI.UserInterface.Popups.ExtraWin.BigWin
{
	[SceneResource("SlotWinPopups/BigwinWithCounter/withCounter.object")]
	public class BigWinWithCounterPopup : BaseExtraWinPopupWithCounter
	{	
		/// <summary>
		/// Set by the constructor and cleared in OnDeinitialize once the win event is sent.
		/// </summary>
		private IEventPublisher _eventPublisher;

		/// <summary>
		/// The state nodes nest as popupMainStates &gt; mainStates &gt; popupStates, which holds
		/// statesAnim, counterStates and soundStates.
		/// </summary>
		protected ControlNode _popupMainStates;
		protected ControlNode _mainStates;
		protected ControlNode _popupStates;
		protected ControlNode _statesAnim;
		protected ControlNode _counterStates;
		protected ControlNode _soundStates;
		protected ControlNode _coinsValueStates;
		protected ControlNode _soundWithCounter;
		protected ControlNode _soundWithoutCounter;
		/// <summary>
		/// Both text nodes live under coinsValueStates; they are resolved here but not written to
		/// by this class.
		/// </summary>
		protected MultilineBitmapTextNode _coinsValue;
		protected MultilineBitmapTextNode _coinsValueUpdate;

		public BigWinWithCounterPopup(ContainerNode node, IEventPublisher eventPublisher) : base(node)
		{
			_eventPublisher = eventPublisher;
		}

		protected override void OnDeinitialize()
		{
			// Published before base deinitialization, while the publisher is still set.
			_eventPublisher.SendMessage(new PalaceExtraWinOccuredEvent(ExtraWinType.BigWin));
			_eventPublisher = null;
			base.OnDeinitialize();
		}
    #region Controls

		/// <summary>
		/// Event names sent to the scene's state machines; they must match the transitions defined
		/// in the scene file.
		/// </summary>
		public static class States
		{
			public const string Empty = "empty";
			public const string Show = "show";
			public const string Static = "static";
			public const string Skip = "skip";
			public const string Collapse = "collapse";
			public const string Intro = "intro";
			public const string Outro = "outro";
			public const string IntroSeq = "introSeq";
			public const string OutroSeq = "outroSeq";
			public const string Counter = "counter";
			public const string CounterDis = "counter_dis";
			public const string Update = "update";
			public const string WithCounter = "withCounter";
			public const string WithoutCounter = "withoutCounter";
			public const string Play = "play";
			public const string FadeOut = "fadeOut";
		}

		/// <summary>
		/// The outermost node accepts empty, show, static, skip and collapse; mainStates below
		/// takes the same five events.
		/// </summary>
		public void PopupMainStates_Empty()
		{
			_popupMainStates.StateMachine.SendEvent(States.Empty);
		}

		public void PopupMainStates_Show()
		{
			_popupMainStates.StateMachine.SendEvent(States.Show);
		}

		public void PopupMainStates_Static()
		{
			_popupMainStates.StateMachine.SendEvent(States.Static);
		}

		public void PopupMainStates_Skip()
		{
			_popupMainStates.StateMachine.SendEvent(States.Skip);
		}

		public void PopupMainStates_Collapse()
		{
			_popupMainStates.StateMachine.SendEvent(States.Collapse);
		}
	
		public void MainStates_Empty()
		{
			_mainStates.StateMachine.SendEvent(States.Empty);
		}

		public void MainStates_Show()
		{
			_mainStates.StateMachine.SendEvent(States.Show);
		}

		public void MainStates_Static()
		{
			_mainStates.StateMachine.SendEvent(States.Static);
		}

		public void MainStates_Skip()
		{
			_mainStates.StateMachine.SendEvent(States.Skip);
		}

		public void MainStates_Collapse()
		{
			_mainStates.StateMachine.SendEvent(States.Collapse);
		}

		/// <summary>
		/// popupStates switches between intro and outro, and statesAnim runs the matching intro or
		/// outro sequence.
		/// </summary>
		public void PopupStates_Intro()
		{
			_popupStates.StateMachine.SendEvent(States.Intro);
		}

		public void PopupStates_Outro()
		{
			_popupStates.StateMachine.SendEvent(States.Outro);
		}

		public void StatesAnim_IntroSeq()
		{
			_statesAnim.StateMachine.SendEvent(States.IntroSeq);
		}

		public void StatesAnim_OutroSeq()
		{
			_statesAnim.StateMachine.SendEvent(States.OutroSeq);
		}

		/// <summary>
		/// The counter node toggles between "counter" and "counter_dis", and its coinsValueStates
		/// child switches between show and update.
		/// </summary>
		public void CounterStates_Counter()
		{
			_counterStates.StateMachine.SendEvent(States.Counter);
		}

		public void CounterStates_CounterDis()
		{
			_counterStates.StateMachine.SendEvent(States.CounterDis);
		}

		public void CoinsValueStates_Show()
		{
			_coinsValueStates.StateMachine.SendEvent(States.Show);
		}

		public void CoinsValueStates_Update()
		{
			_coinsValueStates.StateMachine.SendEvent(States.Update);
		}

		/// <summary>
		/// soundStates picks between the with-counter and without-counter sound branches, and each
		/// branch node then takes play or fadeOut.
		/// </summary>
		public void SoundStates_WithCounter()
		{
			_soundStates.StateMachine.SendEvent(States.WithCounter);
		}

		public void SoundStates_WithoutCounter()
		{
			_soundStates.StateMachine.SendEvent(States.WithoutCounter);
		}

		public void SoundWithCounter_Play()
		{
			_soundWithCounter.StateMachine.SendEvent(States.Play);
		}

		public void SoundWithCounter_FadeOut()
		{
			_soundWithCounter.StateMachine.SendEvent(States.FadeOut);
		}

		public void SoundWithoutCounter_Play()
		{
			_soundWithoutCounter.StateMachine.SendEvent(States.Play);
		}

		public void SoundWithoutCounter_FadeOut()
		{
			_soundWithoutCounter.StateMachine.SendEvent(States.FadeOut);
		}

		/// <summary>
		/// Each lookup searches inside the node found before it, so the order matters and moving or
		/// renaming a node in the scene breaks every lookup below it.
		/// </summary>
		protected override void InitializeComponents()
		{
			_popupMainStates = _sceneObject.FindById<ControlNode>("popupMainStates");
			_mainStates = _popupMainStates.FindById<ControlNode>("mainStates");
			_popupStates = _mainStates.FindById<ControlNode>("popupStates");
			_statesAnim = _popupStates.FindById<ControlNode>("statesAnim");
			_counterStates = _popupStates.FindById<ControlNode>("counterStates");
			_soundStates = _popupStates.FindById<ControlNode>("soundStates");
			_coinsValueStates = _counterStates.FindById<ControlNode>("coinsValueStates");
			_soundWithCounter = _soundStates.FindById<ControlNode>("soundWithCounter");
			_soundWithoutCounter = _soundStates.FindById<ControlNode>("soundWithoutCounter");
			_coinsValue = _coinsValueStates.FindById<MultilineBitmapTextNode>("coinsValue");
			_coinsValueUpdate = _coinsValueStates.FindById<MultilineBitmapTextNode>("coinsValueUpdate");
			// The base setup runs only after all the fields here are set.
			base.InitializeComponents();
		}

    #endregion
  }
}
