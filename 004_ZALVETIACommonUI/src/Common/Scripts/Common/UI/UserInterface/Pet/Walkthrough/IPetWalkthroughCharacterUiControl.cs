/*
 * Walkthrough pet character contract, disposable and built on IPetCharacter, with two float state
 * durations. Its born and egg-cracking steps come in both synchronous and Task-returning forms.
 */
using System;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Walkthrough
{
    public interface IPetWalkthroughCharacterUiControl : IPetCharacter, IDisposable
    {
        float FeedStateDuration { get; }
        float HappyStateDuration { get; }
        
        void ShowWalkthroughIntro();
        void HideWalkthroughIntro();
        void PetSpineRoot_Born();
        Task PetSpineRoot_BornAsync();
        void Pet0_BornState();
        Task CrackEggAsync();
        void CrackEgg();
        void OutOfEgg();
    }
}
