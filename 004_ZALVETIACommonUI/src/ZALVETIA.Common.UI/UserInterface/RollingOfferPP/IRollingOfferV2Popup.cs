/*
 * Contract for the second rolling-offer popup. PostInitialize gets offer data, an int state and a
 * factory delegate that builds each dynamic option asynchronously from benefit and tooltip
 * controllers and a token. Options can also be added as layout elements and refreshed through
 * UpdateOptions with string-keyed images. The popup exposes timer, odds-disclosure and
 * reward-tooltip holders, a V3 data hook and close-button blocking.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.BenefitIcons;
using ZALVETIA.Common.RO3;
using Monosyne.Scene.V3;
using Slots.Common.Models;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.RollingOfferPP
{
	public interface IRollingOfferV2Popup : IRollingOfferBase
	{
		Task PostInitialize(RollingOfferV2DataDto data, int state, Func<IBenefitsController, IBenefitsTooltipController, CancellationToken, Task<RollingOfferDynamicOptionUiControl>> createDynamicOptionAsync, CancellationToken token);
		void UpdateOptions(int state, IDictionary<string, WebImageNode> images);
		ContainerNode TimerHolder { get; }
		ContainerNode OddsDisclosureHolder { get; }
		ContainerNode GetRewardsTooltipHolder(int tooltipIndex);
		void PostInitializeV3(RollingOfferV3DataDto data);
		IDictionary<string, WebImageNode> ImagesList { get; }
		void OnBuyButtonClicked();
		void AddOption(LayoutElementUiControl option);
		void SetLayoutState();
		void BlockCloseBtn();
		void UnblockCloseBtn();
	}
}
