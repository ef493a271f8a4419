/*
 * A disposable recompletion confirm popup that raises close and claim events. It exposes a
 * background placeholder and color-correction placeholders for the claim and close buttons, sets
 * its reward asynchronously and can toggle its visibility.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.RecompletionPopup
{
    public interface IRecompletionConfirmPopup : IDisposable
    {
        event Action CloseClicked;
        event Action ClaimClicked;
        ContainerNode BackgroundPlaceHolder { get; }

        Task SetRewardAsync(AlbumRecompletionReward reward);

        ColorCorrectionNode ClaimBtnPlaceHolder { get; }
        ColorCorrectionNode CloseBtnPlaceHolder { get; }
        void SetVisibility(bool value);
    }
}
