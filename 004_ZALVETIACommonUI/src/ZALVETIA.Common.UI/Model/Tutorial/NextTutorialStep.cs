/*
 * Carries the number of the next tutorial step, and in the generic subclass a typed payload with
 * it.
 */
namespace ZALVETIA.Common.UI.Model.Tutorial
{
    public class NextTutorialStep
    {
        public int StepNumber { get; }

        public NextTutorialStep(int stepNumber)
        {
            StepNumber = stepNumber;
        }
    }

    public class NextTutorialStepWithData<T> : NextTutorialStep
    {
        /// <summary>
        /// Unlike StepNumber, Data stays settable after construction.
        /// </summary>
        public T Data { get; set; }

        public NextTutorialStepWithData(int stepNumber, T data) : base(stepNumber)
        {
            Data = data;
        }
    }
}
