/*
 * Each method sends one named event to the state machine of one scene node. Thread and evidence
 * nodes take off and on, and each evidence point's States child takes hidden and found. The found
 * and thread-on methods are wired into the progression table built in OnInitialize, and the node's
 * own machine decides what an event changes.
 */
using Monosyne.Fsm;

namespace ZALVETIA.Common.UI.UserInterface.RomanRiddle.MainPage
{
	public partial class RomanRiddleProgressionUiControl
	{
		/// <summary>
		/// These strings are every event this class passes to SendEvent on any node.
		/// </summary>
		public static class States
		{
			public const string Off = "off";
			public const string On = "on";
			public const string Hidden = "hidden";
			/// <summary>
			/// Found and Hidden go only to an evidence node's States child, never to a thread or to
			/// the evidence node itself.
			/// </summary>
			public const string Found = "found";
		}

		public void Thread0to1_Off()
		{
			_thread0to1.StateMachine.SendEvent(States.Off);
		}

		/// <summary>
		/// Stored in point 0's table under key 1, at the thread's lower end, as every thread-on
		/// method is.
		/// </summary>
		public void Thread0to1_On()
		{
			_thread0to1.StateMachine.SendEvent(States.On);
		}

		public void Thread0to2_Off()
		{
			_thread0to2.StateMachine.SendEvent(States.Off);
		}

		public void Thread0to2_On()
		{
			_thread0to2.StateMachine.SendEvent(States.On);
		}

		public void Thread1to2_Off()
		{
			_thread1to2.StateMachine.SendEvent(States.Off);
		}

		public void Thread1to2_On()
		{
			_thread1to2.StateMachine.SendEvent(States.On);
		}

		public void Thread2to3_Off()
		{
			_thread2to3.StateMachine.SendEvent(States.Off);
		}

		public void Thread2to3_On()
		{
			_thread2to3.StateMachine.SendEvent(States.On);
		}

		public void Thread1to3_Off()
		{
			_thread1to3.StateMachine.SendEvent(States.Off);
		}

		/// <summary>
		/// Point 1 holds this under key 3, alongside 1to2 and 1to11. That gives point 1 three
		/// thread actions, a count only point 6 matches.
		/// </summary>
		public void Thread1to3_On()
		{
			_thread1to3.StateMachine.SendEvent(States.On);
		}

		public void Thread3to4_Off()
		{
			_thread3to4.StateMachine.SendEvent(States.Off);
		}

		public void Thread3to4_On()
		{
			_thread3to4.StateMachine.SendEvent(States.On);
		}

		public void Thread4to5_Off()
		{
			_thread4to5.StateMachine.SendEvent(States.Off);
		}

		public void Thread4to5_On()
		{
			_thread4to5.StateMachine.SendEvent(States.On);
		}

		public void Thread5to6_Off()
		{
			_thread5to6.StateMachine.SendEvent(States.Off);
		}

		public void Thread5to6_On()
		{
			_thread5to6.StateMachine.SendEvent(States.On);
		}

		public void Thread4to6_Off()
		{
			_thread4to6.StateMachine.SendEvent(States.Off);
		}

		/// <summary>
		/// Held by point 4 under key 6, while point 5 holds Thread5to6_On, so two threads end at
		/// point 6.
		/// </summary>
		public void Thread4to6_On()
		{
			_thread4to6.StateMachine.SendEvent(States.On);
		}

		public void Thread6to7_Off()
		{
			_thread6to7.StateMachine.SendEvent(States.Off);
		}

		public void Thread6to7_On()
		{
			_thread6to7.StateMachine.SendEvent(States.On);
		}

		public void Thread5to7_Off()
		{
			_thread5to7.StateMachine.SendEvent(States.Off);
		}

		public void Thread5to7_On()
		{
			_thread5to7.StateMachine.SendEvent(States.On);
		}

		public void Thread7to8_Off()
		{
			_thread7to8.StateMachine.SendEvent(States.Off);
		}

		public void Thread7to8_On()
		{
			_thread7to8.StateMachine.SendEvent(States.On);
		}

		public void Thread8to9_Off()
		{
			_thread8to9.StateMachine.SendEvent(States.Off);
		}

		public void Thread8to9_On()
		{
			_thread8to9.StateMachine.SendEvent(States.On);
		}

		public void Thread6to9_Off()
		{
			_thread6to9.StateMachine.SendEvent(States.Off);
		}

		/// <summary>
		/// Point 6 holds this under key 9 and point 8 holds Thread8to9_On, so two threads end at
		/// point 9.
		/// </summary>
		public void Thread6to9_On()
		{
			_thread6to9.StateMachine.SendEvent(States.On);
		}

		public void Thread9to10_Off()
		{
			_thread9to10.StateMachine.SendEvent(States.Off);
		}

		public void Thread9to10_On()
		{
			_thread9to10.StateMachine.SendEvent(States.On);
		}

		public void Thread6to10_Off()
		{
			_thread6to10.StateMachine.SendEvent(States.Off);
		}

		/// <summary>
		/// Key 10 in point 6's map. Together with Thread9to10_On, it gives point 10 two incoming
		/// threads.
		/// </summary>
		public void Thread6to10_On()
		{
			_thread6to10.StateMachine.SendEvent(States.On);
		}

		public void Thread10to11_Off()
		{
			_thread10to11.StateMachine.SendEvent(States.Off);
		}

		public void Thread10to11_On()
		{
			_thread10to11.StateMachine.SendEvent(States.On);
		}

		public void Thread1to11_Off()
		{
			_thread1to11.StateMachine.SendEvent(States.Off);
		}

		public void Thread1to11_On()
		{
			// Kept under point 1 with key 11, the widest jump in the table. It and Thread10to11_On
			// are the two threads ending at point 11.
			_thread1to11.StateMachine.SendEvent(States.On);
		}

		public void Evidence0_Off()
		{
			// Addresses the evidence node itself. The found and hidden events go to its States
			// child instead.
			_evidence0.StateMachine.SendEvent(States.Off);
		}

		public void Evidence0_On()
		{
			_evidence0.StateMachine.SendEvent(States.On);
		}

		public void Evidence0States_Hidden()
		{
			// Targets the same States child as Evidence0States_Found, so both events land on one
			// machine.
			_evidence0States.StateMachine.SendEvent(States.Hidden);
		}

		public void Evidence0States_Found()
		{
			// Passed as point 0's found action when the table is built in OnInitialize.
			_evidence0States.StateMachine.SendEvent(States.Found);
		}

		public void Evidence1_Off()
		{
			_evidence1.StateMachine.SendEvent(States.Off);
		}

		public void Evidence1_On()
		{
			_evidence1.StateMachine.SendEvent(States.On);
		}

		public void Evidence1States_Hidden()
		{
			_evidence1States.StateMachine.SendEvent(States.Hidden);
		}

		public void Evidence1States_Found()
		{
			_evidence1States.StateMachine.SendEvent(States.Found);
		}

		public void Evidence2_Off()
		{
			_evidence2.StateMachine.SendEvent(States.Off);
		}

		public void Evidence2_On()
		{
			_evidence2.StateMachine.SendEvent(States.On);
		}

		public void Evidence2States_Hidden()
		{
			_evidence2States.StateMachine.SendEvent(States.Hidden);
		}

		public void Evidence2States_Found()
		{
			_evidence2States.StateMachine.SendEvent(States.Found);
		}

		public void Evidence3_Off()
		{
			_evidence3.StateMachine.SendEvent(States.Off);
		}

		public void Evidence3_On()
		{
			_evidence3.StateMachine.SendEvent(States.On);
		}

		public void Evidence3States_Hidden()
		{
			_evidence3States.StateMachine.SendEvent(States.Hidden);
		}

		public void Evidence3States_Found()
		{
			_evidence3States.StateMachine.SendEvent(States.Found);
		}

		public void Evidence4_Off()
		{
			_evidence4.StateMachine.SendEvent(States.Off);
		}

		public void Evidence4_On()
		{
			_evidence4.StateMachine.SendEvent(States.On);
		}

		public void Evidence4States_Hidden()
		{
			_evidence4States.StateMachine.SendEvent(States.Hidden);
		}

		public void Evidence4States_Found()
		{
			_evidence4States.StateMachine.SendEvent(States.Found);
		}

		public void Evidence5_Off()
		{
			_evidence5.StateMachine.SendEvent(States.Off);
		}

		public void Evidence5_On()
		{
			_evidence5.StateMachine.SendEvent(States.On);
		}

		public void Evidence5States_Hidden()
		{
			_evidence5States.StateMachine.SendEvent(States.Hidden);
		}

		/// <summary>
		/// Point 5's found action. Its table entry also carries the thread actions keyed 6 and 7.
		/// </summary>
		public void Evidence5States_Found()
		{
			_evidence5States.StateMachine.SendEvent(States.Found);
		}

		public void Evidence6_Off()
		{
			_evidence6.StateMachine.SendEvent(States.Off);
		}

		public void Evidence6_On()
		{
			_evidence6.StateMachine.SendEvent(States.On);
		}

		public void Evidence6States_Hidden()
		{
			_evidence6States.StateMachine.SendEvent(States.Hidden);
		}

		public void Evidence6States_Found()
		{
			_evidence6States.StateMachine.SendEvent(States.Found);
		}

		public void Evidence7_Off()
		{
			_evidence7.StateMachine.SendEvent(States.Off);
		}

		public void Evidence7_On()
		{
			_evidence7.StateMachine.SendEvent(States.On);
		}

		public void Evidence7States_Hidden()
		{
			_evidence7States.StateMachine.SendEvent(States.Hidden);
		}

		public void Evidence7States_Found()
		{
			_evidence7States.StateMachine.SendEvent(States.Found);
		}

		public void Evidence8_Off()
		{
			_evidence8.StateMachine.SendEvent(States.Off);
		}

		public void Evidence8_On()
		{
			_evidence8.StateMachine.SendEvent(States.On);
		}

		public void Evidence8States_Hidden()
		{
			_evidence8States.StateMachine.SendEvent(States.Hidden);
		}

		public void Evidence8States_Found()
		{
			// Point 8's found action, paired with a single thread action keyed 9.
			_evidence8States.StateMachine.SendEvent(States.Found);
		}

		public void Evidence9_Off()
		{
			_evidence9.StateMachine.SendEvent(States.Off);
		}

		public void Evidence9_On()
		{
			_evidence9.StateMachine.SendEvent(States.On);
		}

		public void Evidence9States_Hidden()
		{
			_evidence9States.StateMachine.SendEvent(States.Hidden);
		}

		public void Evidence9States_Found()
		{
			_evidence9States.StateMachine.SendEvent(States.Found);
		}

		public void Evidence10_Off()
		{
			_evidence10.StateMachine.SendEvent(States.Off);
		}

		public void Evidence10_On()
		{
			_evidence10.StateMachine.SendEvent(States.On);
		}

		public void Evidence10States_Hidden()
		{
			_evidence10States.StateMachine.SendEvent(States.Hidden);
		}

		public void Evidence10States_Found()
		{
			_evidence10States.StateMachine.SendEvent(States.Found);
		}

		public void Evidence11_Off()
		{
			_evidence11.StateMachine.SendEvent(States.Off);
		}

		public void Evidence11_On()
		{
			_evidence11.StateMachine.SendEvent(States.On);
		}

		public void Evidence11States_Hidden()
		{
			_evidence11States.StateMachine.SendEvent(States.Hidden);
		}

		public void Evidence11States_Found()
		{
			// Point 11's found action. Its table entry has an empty thread map, so this is the
			// only action wired for it.
			_evidence11States.StateMachine.SendEvent(States.Found);
		}
	}
}
