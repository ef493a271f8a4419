/*
 * Moves every entity that has both Position and Velocity by adding its velocity to its position
 * once per Update. Elapsed time is not applied, so velocity is in units per update.
 */
namespace TelmeRia.Slot.SlotCommon.Slot57
{
  using Monosyne;
  using Monosyne.Entities;
  using Monosyne.Utils;
  using ReelsEngine;
  using ReelsEngine.EntityTools;
  using ReelsEngine.Systems;

  public class FreeFallMovementSystem : MovementSystem
  {
    readonly Filter _speedFilter;
    readonly IArrayHolder<Entity> _movable;


    public FreeFallMovementSystem(Engine engine, InternalReelsConfig config, EntityComponentCollection components) : base(engine, config, components)
    {
      this._speedFilter = engine.GetFilterByIndex(this.Components.Position, this.Components.Velocity);
      this._movable = engine.GetEntities(this._speedFilter);
    }

    public override void Update(GameTime time)
    {
      foreach (Entity entity in this._movable.Array)
      {
        Vector2D von = entity.Get<Vector2D>(this.Components.Position);
        Vector2D d = entity.Get<Vector2D>(this.Components.Velocity);
        von.X += d.X;
        von.Y += d.Y;
        // The sum lives in a local obtained from Get, so only this Set stores the new position.
        entity.Set(this.Components.Position, von);
      }
    }
  }
}
