/*
 * Async contract for tutorials keyed by a type string: list the available ones, read one step or
 * all steps, advance, or skip.
 */
using Slots.Common.API.Model.Tutorial;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.API.Abstract {
  public interface ITutorialApi {
    Task<AvailableTutorialsResponse> GetAvailableTutorials();
    Task<TutorialStepResponse> GetTutorialStep(string tutorialType);
    Task<IList<TutorialStepResponse>> GetTutorialSteps(string tutorialType);
    Task<TutorialProceedResponse> MoveToNextStep(string tutorialType);
    /// <summary>
    /// Returns a plain object, so callers get no typed result from skipping.
    /// </summary>
    Task<object> SkipTutorial(string tutorialType);
  }
}
