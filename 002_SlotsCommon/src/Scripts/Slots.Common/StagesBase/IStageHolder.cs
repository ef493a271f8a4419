/*
 * Exposes the current and top stages and a delegate returning the current screen's view context.
 */
namespace Slots.Common.StagesBase
{
    using System;

    public interface IStageHolder
    {
        IStage CurrentStage { get; }

        IStage TopStage { get; }

        Func<IViewContext> GetCurrentScreenFunc { get; }
    }
}
