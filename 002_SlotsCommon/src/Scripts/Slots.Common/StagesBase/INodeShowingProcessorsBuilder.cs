/*
 * Fluent builder: WithFade, WithScale and WithCanvas return the concrete builder for chaining, and
 * Get yields NodeShowingProcessors.
 */
namespace Slots.Common.StagesBase
{
    using Slots.Common.StagesBase.ShowingProcessors;

    public interface INodeShowingProcessorsBuilder
    {
        NodeShowingProcessorsBuilder WithFade(float fade);

        NodeShowingProcessorsBuilder WithScale(bool faceLiftAnimation = false);

        NodeShowingProcessorsBuilder WithCanvas();

        NodeShowingProcessors Get();

        void Reset();
    }
}
