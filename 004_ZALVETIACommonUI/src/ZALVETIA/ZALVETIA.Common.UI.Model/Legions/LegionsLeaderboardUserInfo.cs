/*
 * One leaderboard row. It adds credential, avatar, place and threshold data to the base user, and
 * it keeps the web image nodes and reward icons that draw the row. Dispose is what releases those
 * visuals.
 */
using System;
using System.Collections.Generic;
using Slots.Common.Models;
using Slots.Common.Screen;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.Model.Legions
{
	public class LegionsLeaderboardUserInfo : LegionsBaseUserInfo, IDisposable
	{
		public string CredentialValue { get; }
		public string CredentialType { get; }
		public string AvatarId { get; set; }
		public string DefaultAvatar { get; }
		/// <summary>
		/// ViewPlace and Threshold both default to 0 when they are not given.
		/// </summary>
		public int ViewPlace { get; set; }
		public int BundleId { get; set; }
		public List<LayoutElementUiControlBase> RewardIconsList { get; set; }

		public WebImageNode UserIconHighlighter { get; set; }
		public WebImageNode ScoreFieldIcon { get; set; }
		public WebImageNode FeatureIconImage { get; set; }
		public WebImageNode DividerIconImage { get; set; }
		public WebImageNode PlayerTypeImage { get; set; }
		public WebImageNode FirstPlaceIcon { get; set; }
		public WebImageNode SecondPlaceIcon { get; set; }
		public WebImageNode ThirdPlaceIcon { get; set; }
		public WebImageNode FinalPrizeIcon { get; set; }
		public WebImageNode LegionsSkuIcon { get; set; }

		public long Threshold { get; set; }

		/// <summary>
		/// A score equal to the threshold counts as passed: with Threshold 500, a score of 500 is
		/// true and 499 is false. With the default Threshold of 0, any non-negative score passes.
		/// </summary>
		public bool UserPassedThreshold => Threshold <= Score;

		public LegionsLeaderboardUserInfo(string id, string name, long score, int place, string credentialValue,
			string credentialType, string status, string avatarId, string defaultAvatar, long threshold = 0,
			int viewPlace = 0)
			: base(id, name, score, place, status)
		{
			CredentialValue = credentialValue;
			CredentialType = credentialType;
			AvatarId = avatarId;
			DefaultAvatar = defaultAvatar;
			Threshold = threshold;
			ViewPlace = viewPlace;
		}

		/// <summary>
		/// Reward icons are only removed from their ContainerNode parents with
		/// ComponentRemoveMode.RemoveFromList. Null icons and icons without a ContainerNode parent
		/// are skipped. After that, each image node that is set is disposed.
		/// </summary>
		public void Dispose()
		{
			if (!RewardIconsList.IsNullOrEmpty())
			{
				foreach (var rewardIcon in RewardIconsList)
				{
					if (rewardIcon?.Parent is ContainerNode parent)
					{
						parent.RemoveChild(rewardIcon, ComponentRemoveMode.RemoveFromList);
					}
				}
			}

			UserIconHighlighter?.Dispose();
			ScoreFieldIcon?.Dispose();
			FeatureIconImage?.Dispose();
			DividerIconImage?.Dispose();
			FirstPlaceIcon?.Dispose();
			SecondPlaceIcon?.Dispose();
			ThirdPlaceIcon?.Dispose();
			FinalPrizeIcon?.Dispose();
			LegionsSkuIcon?.Dispose();
			PlayerTypeImage?.Dispose();
		}
	}
}
