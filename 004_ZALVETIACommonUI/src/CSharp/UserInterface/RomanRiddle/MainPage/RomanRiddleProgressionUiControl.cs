/*
 * Drives twelve evidence points, indexed 0 to 11, and the eighteen threads between them from a
 * list of collected point ids. OnInitialize builds a fixed table that pairs each index with its
 * found action and with the thread-on actions toward higher indices. ActivateEvidencePointsByIds
 * walks that table for the listed points.
 */
using Monosyne.Scene.V3;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Album.MainPageProgression;
using ZALVETIA.Common.UI.UserInterface.RomanRiddle.MainPage;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System.Collections.Generic;
using System.Linq;

namespace ZALVETIA.Common.UI.UserInterface.RomanRiddle.MainPage
{
	[DynamicSceneResource("{RomanRiddle}/Album/progression.object")]
	[NotUniquePerMoment(2)]
	public partial class RomanRiddleProgressionUiControl : UiControl
	{
		/// <summary>
		/// Built once in OnInitialize. Each thread action is keyed by the higher index and stored
		/// only under the lower one, so every thread appears exactly once.
		/// </summary>
		private List<ProgressionEvidencePointThread> _evidencePoints;

		public RomanRiddleProgressionUiControl(AbstractNode rootNode) : base(rootNode) { }

		/// <summary>
		/// The delegates are method groups bound to this instance and read the node fields only
		/// when invoked, so InitializeComponents must have filled those fields before any
		/// activation.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();

			_evidencePoints = new List<ProgressionEvidencePointThread>()
			{
				new ProgressionEvidencePointThread(0, Evidence0States_Found, new Dictionary<int, System.Action>()
				{
					{ 1, Thread0to1_On },
					{ 2, Thread0to2_On }
				}),
				new ProgressionEvidencePointThread(1, Evidence1States_Found, new Dictionary<int, System.Action>()
				{
					{ 2, Thread1to2_On },
					{ 3, Thread1to3_On },
					{ 11, Thread1to11_On }
				}),
				new ProgressionEvidencePointThread(2, Evidence2States_Found, new Dictionary<int, System.Action>()
				{
					{ 3, Thread2to3_On }
				}),
				new ProgressionEvidencePointThread(3, Evidence3States_Found, new Dictionary<int, System.Action>()
				{
					{ 4, Thread3to4_On }
				}),
				new ProgressionEvidencePointThread(4, Evidence4States_Found, new Dictionary<int, System.Action>()
				{
					{ 5, Thread4to5_On },
					{ 6, Thread4to6_On },
				}),
				new ProgressionEvidencePointThread(5, Evidence5States_Found, new Dictionary<int, System.Action>()
				{
					{ 6, Thread5to6_On },
					{ 7, Thread5to7_On }
				}),
				new ProgressionEvidencePointThread(6, Evidence6States_Found, new Dictionary<int, System.Action>()
				{
					{ 7, Thread6to7_On },
					{ 9, Thread6to9_On },
					{ 10, Thread6to10_On }
				}),
				new ProgressionEvidencePointThread(7, Evidence7States_Found, new Dictionary<int, System.Action>()
				{
					{ 8, Thread7to8_On }
				}),
				new ProgressionEvidencePointThread(8, Evidence8States_Found, new Dictionary<int, System.Action>()
				{
					{ 9, Thread8to9_On }
				}),
				new ProgressionEvidencePointThread(9, Evidence9States_Found, new Dictionary<int, System.Action>()
				{
					{ 10, Thread9to10_On }
				}),
				new ProgressionEvidencePointThread(10, Evidence10States_Found, new Dictionary<int, System.Action>()
				{
					{ 11, Thread10to11_On }
				}),
				new ProgressionEvidencePointThread(11, Evidence11States_Found, new Dictionary<int, System.Action>())
			};
		}
		
		public void ActivateEvidencePointsByIds(List<int> collectedPointIds)
		{
			// The fixed table is filtered, not the input, so points act in index order and
			// duplicate ids act once. Ids outside 0 to 11 are ignored, an empty list does nothing,
			// and calling before OnInitialize fails on the null table.
			foreach (var point in _evidencePoints.Where(point => collectedPointIds.Contains(point.Index)))
			{
				point.ActivatePointAction();
				// The whole list goes in, not just this id. For ids {1, 3, 2}, point 1's keys are
				// 2, 3 and 11, and only 2 and 3 are listed.
				point.ActivateThreadsToCollectedPoints(collectedPointIds);
			}
		}
	}
}
