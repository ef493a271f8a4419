/*
 * Each update, strips a named component from every entity that has both it and the SubstituteAnim
 * marker. The entity set comes from an engine filter on those two components, so an entity with
 * only the named component keeps it.
 */
using Monosyne;
using Monosyne.Entities;
using Monosyne.Utils;

namespace TelmeRia.Shared.Slot.ReelEngineInfra.Systems
{
    public class SubstituteSystem : AbstractSystem
    {
        public static readonly string SubstituteMarker = "SubstituteAnim";
        
        private readonly IArrayHolder<Entity> _wilds;
        private readonly string _componentName;

        public SubstituteSystem(Engine engine, string componentName) : base(engine)
        {
            _componentName = componentName;
            var messageId = engine.GetComponentIndex(componentName);
            var wildAnimationId = engine.GetComponentIndex(SubstituteMarker);

            var tempFilter = engine.GetFilterByIndex(messageId, wildAnimationId);
            _wilds = engine.GetEntities(tempFilter);
        }

        public override void Update(GameTime time)
        {
            // Only the named component is removed; the SubstituteAnim marker stays on the entity.
            foreach (var w in _wilds.Array)
            {
                w.RemoveComponent(_componentName);
            }
        }
    }
}
