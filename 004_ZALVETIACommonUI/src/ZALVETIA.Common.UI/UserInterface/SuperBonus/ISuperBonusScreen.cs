/*
 * Contract for the super bonus screen, a content view with a Unit result. User actions and the
 * ball stopping reach callers through events. Callers drive the screen through GoTo state methods,
 * normal, respin and golden ball stops, and golden-wheel animations, and many of these return
 * tasks that take tokens. Golden-wheel mode and wedge data are read-write properties. Reel and
 * dice sectors, benefit icons and two animation placeholders are exposed for outside use.
 */
using ZALVETIA.Common.Model.SuperBonus;
using ZALVETIA.Common.UI.Model.SuperBonus;
using ZALVETIA.Common.UserInterface.BenefitIcons;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Managers.TotalRewardSocial;
using Slots.Common.StagesBase;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.SuperBonus
{
    public interface ISuperBonusScreen : IContentViewWithResult<Unit>
    {
        event Action Canceled;
        event Action PlayClicked;
        event Action CollectClicked;
        event Action SpinAgainClicked;
        event Action NoThanksClicked;
        event Action SpinNowClicked;
        event Action CloseClicked;
        event Action BallStopped;
        event Action InfoButtonClicked;

        bool IsGoldenWheelMode { get; set; }

        MaxWedgesData MaxWedgesData { get; set; }

        ContainerNode CoinsAnimationPlaceholder { get; }

        ContainerNode DiceAnimationPlaceholder { get; }

        ReelSector[] ReelSectors { get; }
        DiceSector[] DiceSectors { get; }

        BenefitIconsUiControl BenefitIconsUiControl { get; }


        Task NotifyNewSectorsAsync();
        void HideBallAndGlow();
        /// <summary>
        /// This overload takes the max win, the price and whether to show the tier panel. The
        /// token-only overload below takes none of these values.
        /// </summary>
        Task GoToSBRPurchaseStateAsync(double maxWin, double sbrPrice, bool showTierPanel, CancellationToken cancellationToken);

        Task GoToSBRPurchaseStateAsync(CancellationToken cancellationToken);

        void FinishWithSegment(SuperBonusWinInfo winInfo);

        void GoToOneMinuteDelayState();

        void GoToSpinAgainShowState();

        void GoToSBRecoveryState(CancellationToken disposeToken);

        void GoToSuperBonusSpinNowState();

        void StopBallNormal();

        void StopBallRespin();

        void StopBallGolden();

        void ReSubscribeInfoButtonClick();

        void SetSuperBonusWheelBackground();
        void AddBenefitIcons(BenefitIconsUiControl benefitIcons);

        /// <summary>
        /// The tier comes as a TrsStatusType value, and the returned task lets the caller wait
        /// until selection completes or the token cancels it.
        /// </summary>
        Task SelectTierAsync(TrsStatusType tier, CancellationToken disposeToken);
        Task FinishGoldenWheelAnimations(CancellationToken disposeToken, bool forceClose, bool isRecovery);

        Task ChangeSpinForState(CancellationToken disposeToken);

        Task GoldenWedgeAddedAnimation(CancellationToken disposeToken);

        void GoldenWedgeTextAddedStateDisappear();

        void GoToGoldenWheelSpinNowState();
        void StartRoulette();
        void DiceAppearSoundOn();
        /// <summary>
        /// InitializeGWInfo and OutroSB return tasks but take no token, so a caller cannot cancel
        /// them through this interface.
        /// </summary>
        Task InitializeGWInfo();
        Task OutroSB();

        Task GoToGoldenWheelOnlyState();

        void DelayCoinsSound();

        void EnableCollectButton();
        void DisableCollectButton();
        /// <summary>
        /// The old cost arrives as a ready-made string, so any number formatting must happen before
        /// this call.
        /// </summary>
        void SetOldCost(string oldCost);
        void ShowCutPrize();
        void HideCutPrize();
        void EnableOddsDisclosure();
    }
}
