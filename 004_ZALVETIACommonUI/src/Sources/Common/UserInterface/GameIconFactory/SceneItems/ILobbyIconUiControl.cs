using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.GameIconFactory.SceneItems;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.Crafting;

namespace ZALVETIA.Common.UserInterface.GameIconFactory.SceneItems
{
    /// <summary>
    /// Iterface for Lobby Icon
    /// </summary>
    public interface ILobbyIconUiControl : IDisposable
    {
        AbstractNode Node { get; }

        ButtonNode Button { get; set; }

        void AddOverlay(IconOverlay overlay);
        void RemoveOverlay(IconOverlay overlay);

        void AddCustomStampOverlay(SlotCustomStampIconUiControl stamp);

        void AddChallengeOverlay(Slots.Common.API.Model.Challenges.ChallengeType type);

        Task AddCollectiblesBadgeOverlayAsync(IconOverlay overlay);

        Task AddCraftingBadgeOverlayAsync();
        
        /// <summary>
        /// Add alpha overlay and lock overlay with a-bit-lock animation
        /// </summary>
        void AddLockOverlay(string level);
        
        /// <summary>
        /// Create overlay object and hide it
        /// </summary>
        ILobbyLockOverlayUiControl CreateLockTitleOverlay();

        /// <summary>
        /// Show lock overlay with slot level, play animation
        /// </summary>
        void AddLockAnimation(ILobbyLockOverlayUiControl sceneItem, string level);

        /// <summary>
        /// Add golden to button hollder
        /// </summary>
        void MakeGolden();
        
        /// <summary>
        /// Add progress bar
        /// </summary>
        void CreateProgressBar(DownloadingState state, float offset);
        
        /// <summary>
        /// Update jackpot prize pool
        /// </summary>
        void JackpotUpdate(string prizePool);
        
        /// <summary>
        /// Add jackpot overlay
        /// </summary>
        void AddJackpotOverlay();
        
        /// <summary>
        /// Remove jackpot overlay
        /// </summary>
        void RemoveJackpotOverlay();
        
        /// <summary>
        /// Add jackpot mission overlay
        /// </summary>
        void AddJackpotMissionOverlay();
        
        /// <summary>
        /// Remove jackpot mission overlay
        /// </summary>
        void RemoveJackpotMissionIconOverlay();
    }
}
