/*
 * Extension methods over the reel engine that look up, create, remove and relabel the entities
 * drawn in each reel cell, and that turn icon animations into awaitable tasks or interval actions.
 * Entities are found through the component indices for reel, line and drawable index, plus marker
 * components such as "WildAnim" or the substitute marker. Sticky and substitute entities are built
 * with those same components and registered with the entities engine. Position helpers turn a
 * reel/line cell into pixel coordinates from ReelConfig. Animation and icon-id helpers first
 * resolve the cell's entity through GetStopedEntity, or through GetForceStopedEntity in the Force
 * variants, and only then act on it.
 */
namespace TelmeRia.Shared.Slot.ReelEngineInfra
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using Monosyne;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Entities;
    using Index = Monosyne.Entities.Index;
    using Monosyne.Scene.V3;
    using Monosyne.Utils;

    using Slots.Common.Utils;

    using ReelsEngine;
    using ReelsEngine.EntityTools;
    using ReelsEngine.Components;

    using TelmeRia.Core;
    using TelmeRia.Core.BaseGame;
    using TelmeRia.Core.Actions;
    using TelmeRia.Slot.Actions.Sounds;
    using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;

    /// <summary>
    /// Stateless static class: the only shared value is the constant below, and every method works
    /// only on the engine it extends and its arguments.
    /// </summary>
    public static class ReelEngineExtensions
    {
        /// <summary>
        /// Reference height that ChangeReelVelocity divides by, so that a speed given for that
        /// height is scaled to Utils.CoordinateSystem.Height.
        /// </summary>
        private const int DEFAULT_COOR_SYSTEM_HEIGHT = 640;

        /// <summary>
        /// Returns true as soon as one entity matched by the marker filter sits at the given reel
        /// and line and shows iconId; an empty match set or no match yields false. It reads the
        /// engine's cached EntityComponents accessors rather than looking up component indices by
        /// name.
        /// </summary>
        public static bool IsEntityExist(
            this IReelEngine engine,
            int reelIndex,
            int lineIndex,
            int iconId,
            params string[] markers)
        {
            var filter = engine.EntitiesEngine.GetFilterByName(markers);
            var entities = engine.EntitiesEngine.GetEntities(filter);

            EntityComponent<int> reelIndexIndex = engine.EntityComponents.ReelIndex;
            EntityComponent<int> lineIndexIndex = engine.EntityComponents.LineIndex;
            EntityComponent<int> drawableIndexIndex = engine.EntityComponents.DrawableIndex;

            foreach (var entity in entities.Array)
            {
                int entityReelIndex = entity.Get(reelIndexIndex);
                int entityLineIndex = entity.Get(lineIndexIndex);
                int entityDrawableIndex = entity.Get(drawableIndexIndex);

                if (reelIndex == entityReelIndex && lineIndex == entityLineIndex && iconId == entityDrawableIndex)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true when no entity carrying the marker component has this exact reel, line and
        /// drawable index, so true means the cell is still free for a new entity of that kind. The
        /// loop stops at the first match, and callers treat the result as "should create".
        /// </summary>
        private static bool CheckEntity(IReelEngine engine, int reelIndex, int lineIndex, int drawableId, string marker)
        {
            Index wildIndex = engine.EntitiesEngine.GetComponentIndex(marker);
            Filter wildsFilter = engine.EntitiesEngine.GetFilterByIndex(wildIndex, engine.EntitiesEngine.GetComponentIndex(marker));
            Index lineIndexIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.LineIndex);
            Index reelIndexIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
            Index drawableIndexIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            IArrayHolder<Entity> allWilds = engine.EntitiesEngine.GetEntities(wildsFilter);

            bool shouldCreate = true;
            for (int i = 0; i < allWilds.Array.Length && shouldCreate; ++i)
            {
                int entityReelIndex = allWilds.Array[i].Get<int>(reelIndexIndex);
                int entityLineIndex = allWilds.Array[i].Get<int>(lineIndexIndex);
                int entityDrawableIndex = allWilds.Array[i].Get<int>(drawableIndexIndex);

                if (reelIndex == entityReelIndex && entityLineIndex == lineIndex && entityDrawableIndex == drawableId)
                {
                    shouldCreate = false;
                }
            }

            return shouldCreate;
        }

        public static void CreateStickyWildEntity(this IReelEngine engine, int reelIndex, int lineIndex, int drawableId, IIconModel iconModel)
        {
            // Both checks must pass: there must be no "WildAnim" entity at this cell with
            // drawableId, and none with drawableId * 100, which is the id the entity switches to
            // later. For example, drawableId 7 is blocked by an existing 7 or 700, so a repeated
            // call for the same cell does not stack a second wild, whether before or after the
            // switch.
            if (CheckEntity(engine, reelIndex, lineIndex, drawableId, "WildAnim") && CheckEntity(engine, reelIndex, lineIndex, (drawableId * 100), "WildAnim"))
            {
                var node = iconModel.Icon(drawableId);

                // Built with GetEntity, so its Position is the plain grid product, without the
                // Offset and rounding used by CreateStickyWildIconEntity.
                var wild = GetEntity(engine, reelIndex, lineIndex, drawableId, "WildAnim");

                wild.Register();


                // Only a ControlNode icon that has an action under the empty key gets the
                // follow-up switch; any other icon just plays the start animation below once.
                if (node is ControlNode cNode)
                {
                    if (cNode.Actions.TryGetValue("", out var action))
                    {
                        // When that first animation finishes, the four components are removed and
                        // added again with the drawable index multiplied by 100, so the same
                        // entity becomes, for example, 700 at the same cell. The empty-named
                        // animation is then started for the new drawable.
                        action.Done += () =>
                        {
                            wild.RemoveComponent(ComponentNames.DrawableIndex);
                            wild.RemoveComponent(ComponentNames.ReelIndex);
                            wild.RemoveComponent(ComponentNames.LineIndex);
                            wild.RemoveComponent(ComponentNames.Visible);

                            wild.AddComponent(ComponentNames.DrawableIndex, (drawableId * 100));
                            wild.AddComponent(ComponentNames.ReelIndex, reelIndex);
                            wild.AddComponent(ComponentNames.LineIndex, lineIndex);
                            wild.AddComponent(ComponentNames.Visible, true);

                            engine.StartAnimation(wild, "");
                        };
                    }
                }

                // Started after the Done handler is attached, so the subscription is already in
                // place when this first run of the animation begins.
                engine.StartAnimation(wild, "");
            }
        }

        /// <summary>
        /// Places a substitute-marked entity with substituteId over the cell, but only when none
        /// with that id already sits there. The new entity's default animation is stopped first;
        /// the named animation then runs unless shouldRunAnimationAfterSubstitute is false, which
        /// leaves the substitute static.
        /// </summary>
        public static void SubstituteEntity(this IReelEngine engine, int reelIndex, int lineIndex, int drawableId, int substituteId, bool shouldRunAnimationAfterSubstitute = true, string animation = "")
        {
            if (CheckEntity(engine, reelIndex, lineIndex, substituteId, SubstituteSystem.SubstituteMarker))
            {
                var sub = GetEntity(engine,  reelIndex,  lineIndex,  substituteId, SubstituteSystem.SubstituteMarker);
                sub.Register();
                engine.StopAnimation(sub, "");
                if (shouldRunAnimationAfterSubstitute)
                {
                    engine.StartAnimation(sub,  animation);
                }
            }
        }

        private static Entity GetEntity(this IReelEngine engine, int reelIndex, int lineIndex, int drawableId, string marker)
        {
            var entity = new Entity(engine.EntitiesEngine);

            entity.AddComponent(ComponentNames.Position, new Vector2D(engine.ReelConfig.SymbolSize.X * reelIndex, engine.ReelConfig.SymbolSize.Y * lineIndex));
            entity.AddComponent(ComponentNames.DrawableIndex, drawableId);
            entity.AddComponent(ComponentNames.ReelIndex, reelIndex);
            entity.AddComponent(ComponentNames.LineIndex, lineIndex);
            entity.AddComponent(ComponentNames.Visible, true);
            entity.AddComponent(marker, true);

            return entity;
        }

        /// <summary>
        /// Unregisters each entity that carries the marker component, found through a filter built
        /// on that component's index.
        /// </summary>
        public static void RemoveEntitiesByFilter(this Engine engine, string marker)
        {
            Index index = engine.GetComponentIndex(marker);
            Filter filter = engine.GetFilterByIndex(index, engine.GetComponentIndex(marker));

            IArrayHolder<Entity> entities = engine.GetEntities(filter);

            foreach (Entity entity in entities.Array)
            {
                entity.Unregister();
            }
        }

        /// <summary>
        /// Rewrites the DrawableIndex of each entity that has a ReelIndex component from a grid
        /// indexed [line][reel], so the outer list holds rows; with 5 reels and 3 lines it needs 3
        /// lists of 5. Every reel and line index on those entities must fall inside the grid, or
        /// the indexing throws.
        /// </summary>
        public static void ForceUpdate(this Core.ReelEngine engine, List<List<int>> viewReels)
        {
            var reelIndexIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
            var lineIndexIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.LineIndex);

            var filter = engine.EntitiesEngine.GetFilterByIndex(reelIndexIndex);
            var entities = engine.EntitiesEngine.GetEntities(filter).Array;

            var drawableIndexIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            for (int i = 0; i < entities.Length; ++i)
            {
                var reelIndex = entities[i].Get(reelIndexIndex);
                var lineIndex = entities[i].Get(lineIndexIndex);

                var drawableIndex = viewReels[lineIndex][reelIndex];
                entities[i].Set(drawableIndexIndex, drawableIndex);
            }
        }

        /// <summary>
        /// Same rewrite as ForceUpdate, but it reads viewReels[reel][line], so the outer list holds
        /// reels; with 5 reels and 3 lines it needs 5 lists of 3.
        /// </summary>
        public static void ForceUpdateNew(this Core.ReelEngine engine, List<List<int>> viewReels)
        {
            var reelIndexIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
            var lineIndexIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.LineIndex);

            var filter = engine.EntitiesEngine.GetFilterByIndex(reelIndexIndex);
            var entities = engine.EntitiesEngine.GetEntities(filter).Array;

            var drawableIndexIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            for (int i = 0; i < entities.Length; ++i)
            {
                var reelIndex = entities[i].Get(reelIndexIndex);
                var lineIndex = entities[i].Get(lineIndexIndex);

                var drawableIndex = viewReels[reelIndex][lineIndex];
                entities[i].Set(drawableIndexIndex, drawableIndex);
            }
        }

        /// <summary>
        /// Returns every entity that carries the "WildAnim" component, the marker that both
        /// sticky-wild creators add.
        /// </summary>
        public static IArrayHolder<Entity> GetStickyEntities(this Engine engine)
        {
            var stickyIndex = engine.GetComponentIndex("WildAnim");

            Filter filter = engine.GetFilterByIndex(stickyIndex);
            return engine.GetEntities(filter);
        }

        /// <summary>
        /// Scans the sticky entities for the first one at this reel and line. With no
        /// drawableIndex, any drawable matches; otherwise the drawable must equal the given value.
        /// Returns null when nothing matches, so callers must check the result.
        /// </summary>
        public static Entity GetStickyIconEntity(this Core.ReelEngine engine, int reel, int line, int? drawableIndex = null)
        {
            var lineIndexIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.LineIndex);
            var reelIndexIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
            var drawableIndexIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

            var entities = engine.EntitiesEngine.GetStickyEntities().Array;
            
            foreach(var entity in entities)
            {
                var entityReel = entity.Get(reelIndexIndex);
                var entityLine = entity.Get(lineIndexIndex);

                if(entityReel == reel && entityLine == line)
                {
                    if(!drawableIndex.HasValue)
                    {
                        return entity;
                    }

                    var entityDrawableIndex = entity.Get(drawableIndexIndex);
                    if(entityDrawableIndex == drawableIndex)
                    {
                        return entity;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Position x is Offset.X plus reel times symbol width, rounded up; y is line times symbol
        /// height, with no offset. This is the same formula as GetIconPositionOnReels for
        /// IReelEngine.
        /// </summary>
        public static Entity CreateStickyWildIconEntity(this IReelEngine engine, int reelIndex, int lineIndex, int drawbleId)
        {
            Vector2D position = new Vector2D((float)Math.Ceiling((reelIndex * engine.ReelConfig.SymbolSize.X) + engine.ReelConfig.Offset.X), lineIndex * engine.ReelConfig.SymbolSize.Y);
            return engine.CreateStickyWildIconEntity(reelIndex, lineIndex, drawbleId, position);
        }

        /// <summary>
        /// Unlike CreateStickyWildEntity, it does no duplicate check and registers the entity
        /// immediately, returning it so the caller can animate or remove it.
        /// </summary>
        public static Entity CreateStickyWildIconEntity(this IReelEngine engine, int reelIndex, int lineIndex, int drawbleId, Vector2D position)
        {
            var entity = new Entity(engine.EntitiesEngine);

            entity.AddComponent(ComponentNames.Position, position);
            entity.AddComponent(ComponentNames.DrawableIndex, drawbleId);
            entity.AddComponent(ComponentNames.ReelIndex, reelIndex);
            entity.AddComponent(ComponentNames.LineIndex, lineIndex);
            entity.AddComponent(ComponentNames.Visible, true);
            entity.AddComponent("WildAnim", true);

            entity.Register();

            return entity;
        }

        /// <summary>
        /// Unregisters every "WildAnim" entity, which covers entities made by both sticky-wild
        /// creators.
        /// </summary>
        public static void RemoveAllStickyIconEntities(this Engine engine)
        {
            IArrayHolder<Entity> stickyEntities = engine.GetStickyEntities();

            foreach (Entity entity in stickyEntities.Array)
            {
                entity.Unregister();
            }
        }

        /// <summary>
        /// Takes line before reel, the reverse of most methods here. Removes every sticky entity
        /// that matches all three values, not only the first.
        /// </summary>
        public static void RemoveStickyWildEntity(this Engine engine, int line, int reel, int drawableId)
        {
            var lineIndex = engine.GetComponentIndex(ComponentNames.LineIndex);
            var reelIndex = engine.GetComponentIndex(ComponentNames.ReelIndex);
            var drawableindex = engine.GetComponentIndex(ComponentNames.DrawableIndex);

            IArrayHolder<Entity> stickyEntities = engine.GetStickyEntities();

            foreach (var entity in stickyEntities.Array)
            {
                var entityLine = entity.Get<int>(lineIndex);
                var entityReel = entity.Get<int>(reelIndex);
                var entityDrawable = entity.Get<int>(drawableindex);
                if (entityLine == line && entityReel == reel && entityDrawable == drawableId)
                {
                    entity.Unregister();
                }
            }
        }

        /// <summary>
        /// Adds SlotPosition to the entity's stored Position plus half a symbol. Any Offset or
        /// rounding already baked into that stored position therefore carries into the result,
        /// unlike the IconIndex overloads, which compute the position from the grid.
        /// </summary>
        public static Vector2D GetIconMiddlePosition(this ReelEngine reelEngine, Entity entity)
        {
            Vector2D slotPosition = reelEngine.ReelConfig.SlotPosition;
            Vector2D slotSize = reelEngine.ReelConfig.SymbolSize;

            var position = entity.Get<Vector2D>(reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.Position));

            return slotPosition + position + Vector2D.Divide(slotSize, 2f);
        }

        public static Vector2D GetIconMiddlePosition(this ReelEngine reelEngine, IconIndex icon)
        {
            Vector2D slotPosition = reelEngine.ReelConfig.SlotPosition;
            Vector2D slotSize = reelEngine.ReelConfig.SymbolSize;

            return slotPosition + new Vector2D(icon.Reel * slotSize.X, icon.Line * slotSize.Y) + Vector2D.Divide(slotSize, 2f);
        }

        /// <summary>
        /// Half the symbol size, i.e. the vector from a cell's top-left corner to its centre.
        /// </summary>
        public static Vector2D GetIconMiddlePositionOffset(this IReelEngine reelEngine)
        {
            Vector2D slotSize = reelEngine.ReelConfig.SymbolSize;
            return Vector2D.Divide(slotSize, 2f);
        }

        /// <summary>
        /// Gives the same result as the ReelEngine overload, sharing the centre offset helper.
        /// </summary>
        public static Vector2D GetIconMiddlePosition(this IReelEngine reelEngine, IconIndex icon)
        {
            Vector2D slotPosition = reelEngine.ReelConfig.SlotPosition;
            Vector2D slotSize = reelEngine.ReelConfig.SymbolSize;

            return slotPosition + new Vector2D(icon.Reel * slotSize.X, icon.Line * slotSize.Y) + GetIconMiddlePositionOffset(reelEngine);
        }

        /// <summary>
        /// Point.X is taken as the reel and Point.Y as the line.
        /// </summary>
        public static Vector2D GetIconMiddlePosition(this IReelEngine reelEngine, Point position)
        {
            Vector2D slotPosition = reelEngine.ReelConfig.SlotPosition;
            Vector2D slotSize = reelEngine.ReelConfig.SymbolSize;

            return slotPosition + new Vector2D(position.X * slotSize.X, position.Y * slotSize.Y) + GetIconMiddlePositionOffset(reelEngine);
        }

        /// <summary>
        /// Looks up the entities when called, not when the action runs. Each icon gets a sequence
        /// that starts its animation and then idles for the animation's length plus 100 ms; that
        /// length is read from icon.DrawableIndex, not from the entity. The parallel group ends
        /// with its longest member: animations of 800 and 1200 ms give waits of 900 and 1300, so
        /// the group lasts 1300 ms.
        /// </summary>
        public static AbstractIntervalAction GetIconsAnimation(this ReelEngine reelEngine, IList<IconIndex> icons, string animation)
        {
            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();

            foreach (var icon in icons)
            {
                float duration = reelEngine.IconModel.Icon(icon.DrawableIndex).GetAnimation(animation).DurationInMilliseconds + 100f;
                Entity entity = reelEngine.GetStopedEntity(icon.Reel, icon.Line);

                actions.Add( new SequenceInterval(
                    new FuncIntervalAction(() => { reelEngine.StartAnimation(entity, animation); }, true),
                    new EmptyIntervalAction(duration)
                ));
            }

            return new ParallelInterval(actions);
        }

        /// <summary>
        /// Looks up the stopped entity at the cell and passes it to the engine's entity overload of
        /// SetVisible.
        /// </summary>
        public static void SetVisible(this IReelEngine engine, int reel, int line, bool isVisible)
        {
            Entity entity = engine.GetStopedEntity(reel, line);
            engine.SetVisible(entity, isVisible);
        }

        /// <summary>
        /// Builds the action lazily through GetEntityAnimation; "anim" is the default animation
        /// name.
        /// </summary>
        public static AbstractIntervalAction GetIconAnimation(this IReelEngine reelEngine, int reel, int line, string animation = "anim")
        {
            return reelEngine.GetEntityAnimation(reelEngine.GetStopedEntity(reel, line), animation);
        }

        /// <summary>
        /// Entities are resolved when this method is called, through ToArray, but the animation
        /// itself is still built lazily when the action runs; the builder skips any null entity.
        /// </summary>
        public static AbstractIntervalAction GetIconsAnimation(this IReelEngine reelEngine, IList<IconIndex> icons, string animation = "anim")
        {
            return reelEngine.GetEntitiesAnimation(icons.Select(i => reelEngine.GetStopedEntity(i.Reel, i.Line)).ToArray(), animation);
        }

        public static AbstractIntervalAction GetEntityAnimation(this IReelEngine reelEngine, Entity entity, string animation)
        {
            // Достаточно навести в редакторе на кнопку, чтобы событие запустилось и началась перестройки барабана с нуля.
            // Так как лямбда анимаций создавалась во время настройки GetIconsAnimation, у нас может быть анимации, которые не будут сыграны, например, из-за пустого Entity,
            // что может привести к неверному подсчету колбеков и, соответственно баланса.
            // Ленивое создание решает эту проблему.
            return new LazyAction(() => BuildEntityAnimation(reelEngine, entity, animation));
        }

        public static AbstractIntervalAction GetEntitiesAnimation(this IReelEngine reelEngine, IList<Entity> entities, string animation)
        {
            // Аналогично методу GetEntityAnimation
            return new LazyAction(() => BuildEntitiesAnimation(reelEngine, entities, animation));
        }

        /// <summary>
        /// Same as GetEntityAnimation
        /// </summary>
        private static AbstractIntervalAction BuildEntityAnimation(this IReelEngine reelEngine, Entity entity, string animation)
        {
            // A null entity, or an icon without this animation, yields a zero-length action, so a
            // chain using the result keeps going; when a debugger is attached it also breaks here.
            if (entity == null)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }

                return new EmptyIntervalAction(0);
            }

            int symbolIndex = entity.Get(reelEngine.EntityComponents.DrawableIndex);

            if (reelEngine.IconModel.Icon(symbolIndex).GetAnimation(animation) == null)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }

                return new EmptyIntervalAction(0);
            }

            // The series starts the animation, plays the icon's sound, waits in this action until
            // the completion callback sets Skip, and finally stops the sound, so the sound lasts
            // as long as the animation.
            var action = new WaitAction();

            return new SeriesAction(
                new FuncIntervalAction(() => { reelEngine.StartAnimation(entity, animation, () => action.Skip = true); }, true),
                new PlaySoundAction(reelEngine.IconModel.GetIconSound(symbolIndex)),
                action,
                new StopSoundAction(reelEngine.IconModel.GetIconSound(symbolIndex))
                );
        }

        /// <summary>
        /// Same as GetEntityAnimation
        /// </summary>
        private static AbstractIntervalAction BuildEntitiesAnimation(this IReelEngine reelEngine, IList<Entity> entities, string animation)
        {
            // Builds one series like BuildEntityAnimation for each usable entity and runs them in
            // parallel, so the result ends when the slowest animation completes.
            var actions = new List<AbstractIntervalAction>();

            foreach (var entity in entities)
            {
                // Null entities and icons without the animation are skipped instead of failing the
                // group; with a debugger attached, each one breaks.
                if (entity == null)
                {
                    if (System.Diagnostics.Debugger.IsAttached)
                    {
                        System.Diagnostics.Debugger.Break();
                    }

                    continue;
                }

                int symbolIndex = entity.Get(reelEngine.EntityComponents.DrawableIndex);

                if (reelEngine.IconModel.Icon(symbolIndex).GetAnimation(animation) == null)
                {
                    if (System.Diagnostics.Debugger.IsAttached)
                    {
                        System.Diagnostics.Debugger.Break();
                    }

                    continue;
                }

                // Each entity gets its own wait action, and the foreach variable is fresh on each
                // iteration, so each completion callback releases only its own series.
                var action = new WaitAction();

                actions.Add(new SeriesAction(
                    new FuncIntervalAction(() => { reelEngine.StartAnimation(entity, animation, () => action.Skip = true); }, true),
                    new PlaySoundAction(reelEngine.IconModel.GetIconSound(symbolIndex)),
                    action,
                    new StopSoundAction(reelEngine.IconModel.GetIconSound(symbolIndex))
                    ));
            }

            // An empty list, or one where every entity was skipped, returns a zero-length action
            // instead of an empty parallel group.
            if (actions.Count == 0)
            {
                return new EmptyIntervalAction(0);
            }

            return new ParallelInterval(actions);
        }

        /// <summary>
        /// Stops the named animation on the stopped entity at each listed cell, in list order.
        /// </summary>
        public static void StopAnimation(this IReelEngine reelEngine, IList<IconIndex> icons, string animation)
        {
            foreach (var icon in icons)
            {
                Entity entity = reelEngine.GetStopedEntity(icon.Reel, icon.Line);
                reelEngine.StopAnimation(entity, animation);
            }
        }

        /// <summary>
        /// Completes when the engine raises ReelStoped for this reel; events for other reels are
        /// ignored. Cancellation completes the wait normally, with the result false, instead of
        /// throwing, so callers must check the token themselves.
        /// </summary>
        public static async Task WaitReelStoppedAsync(
            this IReelEngine engine,
            int reelIndex,
            CancellationToken token = default)
        {
            var tcs = new TaskCompletionSource<bool>();

            void reelStoped(int reel)
            {
                if (reel == reelIndex)
                {
                    // TrySetResult ignores any later stop and any cancel that arrives after the
                    // stop.
                    tcs.TrySetResult(true);
                }
            }

            // Subscribed before awaiting, so a stop raised during the wait is seen.
            engine.ReelStoped += reelStoped;

            // The registration is disposed once the wait ends, so the cancel callback cannot fire
            // afterwards.
            using (token.Register(() => tcs.TrySetResult(false)))
            {
                await tcs.Task;
            }

            // Removes the handler after either outcome, so repeated waits do not pile up
            // subscriptions on the event.
            engine.ReelStoped -= reelStoped;
        }

        /// <summary>
        /// Смена выпавшего индекса иконки (например из за мистери)
        /// </summary>
        public static void SetIconId(this ReelEngine engine, int reelIndex, int lineIndex, int iconId)
        {
            // Writes the new id into the DrawableIndex component of the stopped entity at the
            // cell; the IReelEngine overload below does the same.
            var entity = engine.GetStopedEntity(reelIndex, lineIndex);
            entity.Set(engine.EntityComponents.DrawableIndex, iconId);
        }

        /// <summary>
        /// Смена выпавшего индекса иконки (например из за мистери)
        /// </summary>
        public static void SetIconId(this ReelEngine engine, IconIndex iconIndex)
        {
            // Unpacks the IconIndex and forwards it to the ReelEngine overload.
            engine.SetIconId(iconIndex.Reel, iconIndex.Line, iconIndex.DrawableIndex);
        }

        /// <summary>
        /// Same as the ReelEngine overload, but for any IReelEngine.
        /// </summary>
        public static void SetIconId(this IReelEngine engine, int reelIndex, int lineIndex, int iconId)
        {
            var entity = engine.GetStopedEntity(reelIndex, lineIndex);
            entity.Set(engine.EntityComponents.DrawableIndex, iconId);
        }

        /// <summary>
        /// Uses the force-stopped entity lookup in place of the stopped one; otherwise identical to
        /// SetIconId.
        /// </summary>
        public static void ForceSetIconId(this IReelEngine engine, int reelIndex, int lineIndex, int iconId)
        {
            var entity = engine.GetForceStopedEntity(reelIndex, lineIndex);
            entity.Set(engine.EntityComponents.DrawableIndex, iconId);
        }

        public static void ForceSetIconId(this IReelEngine engine, IconIndex iconIndex)
        {
            engine.ForceSetIconId(iconIndex.Reel, iconIndex.Line, iconIndex.DrawableIndex);
        }

        public static void SetIconId(this IReelEngine engine, IconIndex iconIndex)
        {
            engine.SetIconId(iconIndex.Reel, iconIndex.Line, iconIndex.DrawableIndex);
        }

        /// <summary>
        /// Applies the changes in order, so if a cell appears twice, the last id wins.
        /// </summary>
        public static void SetIconsId(this IReelEngine engine, IEnumerable<IconIndex> iconIndexs)
        {
            foreach (var iconIndex in iconIndexs)
            {
                engine.SetIconId(iconIndex);
            }
        }

        /// <summary>
        /// X is rounded up after Offset.X is added: width 150.4, Offset.X 10, reel 2 gives
        /// ceil(310.8) = 311. Y is line times symbol height, with no offset and no rounding.
        /// </summary>
        public static Vector2D GetIconPositionOnReels(this IReelEngine engine, Point iconIndex)
        {
            var slotPositionX = (float)Math.Ceiling((iconIndex.X * engine.ReelConfig.SymbolSize.X) + engine.ReelConfig.Offset.X);
            var slotPositionY = iconIndex.Y * engine.ReelConfig.SymbolSize.Y;

            return new Vector2D(slotPositionX, slotPositionY);
        }

        /// <summary>
        /// Starts from the rectangular position and subtracts an offset that the engine's
        /// OffsetCalculator derives from symbol size, line count and the height of this column, so
        /// columns of different heights are each shifted on their own. ReelsColumnsHeight must have
        /// an entry for iconIndex.X.
        /// </summary>
        public static Vector2D GetIconPositionOnReels(this IRhombusReelEngine engine, Point iconIndex)
        {
            Vector2D offset = engine.OffsetCalculator.CalculateOffset(
                engine.ReelConfig.SymbolSize,
                engine.ReelConfig.LineCount,
                engine.ReelsColumnsHeight[iconIndex.X]);

            // The cast picks the IReelEngine overload; without it, the call would resolve to this
            // method again.
            return ((IReelEngine)engine).GetIconPositionOnReels(iconIndex) + offset * -1;
        }

        /// <summary>
        /// Converts the IconIndex to a Point so the rhombus column offset is applied.
        /// </summary>
        public static Vector2D GetIconPositionOnReels(this IRhombusReelEngine engine, IconIndex iconIndex)
        {
            return engine.GetIconPositionOnReels(iconIndex.AsPoint());
        }

        public static Vector2D GetIconPositionOnReels(this IReelEngine engine, IconIndex iconIndex)
        {
            return engine.GetIconPositionOnReels(iconIndex.AsPoint());
        }

        /// <summary>
        /// Packs reel and line into a Point, with X as the reel and Y as the line.
        /// </summary>
        public static Vector2D GetIconPositionOnReels(this IReelEngine engine, int reelIndex, int lineIndex)
        {
            return engine.GetIconPositionOnReels(new Point(reelIndex, lineIndex));
        }

        /// <summary>
        /// The entity is resolved through GetStopedEntity and is not checked for null, unlike the
        /// Safe variants.
        /// </summary>
        public static Task StartAnimationAsync(this IReelEngine engine, IconIndex index, string animationName)
        {
            return engine.StartAnimationAsync(engine.GetStopedEntity(index.Reel, index.Line), animationName);
        }

        public static Task StartAnimationAsync(this IReelEngine engine, int reelIndex, int lineIndex, string animationName)
        {
            return engine.StartAnimationAsync(engine.GetStopedEntity(reelIndex, lineIndex), animationName);
        }

        public static void StartAnimation(this IReelEngine engine, int reelIndex, int lineIndex, string animationName)
        {
            engine.StartAnimation(engine.GetStopedEntity(reelIndex, lineIndex), animationName);
        }

        /// <summary>
        /// Reads the animation's length from the icon model, starts the animation and returns a
        /// GameTimer wait of that length, so the task completes on the timer, not on an animation
        /// callback. The cast truncates, so 1499.7 ms waits 1499 ms. The icon must define the
        /// animation, since its duration is read without a null check.
        /// </summary>
        public static Task StartAnimationAsync(this IReelEngine engine, Entity entity, string animationName)
        {
            int iconIndex = entity.Get(engine.EntityComponents.DrawableIndex);
            float duration = engine.IconModel.Icon(iconIndex).GetAnimation(animationName).DurationInMilliseconds;

            engine.StartAnimation(entity, animationName);
            return GameTimer.Wait((int)duration);
        }

        /// <summary>
        /// A null entity returns an already completed task, so awaiting it finishes at once.
        /// </summary>
        public static Task StartAnimationSafeAsync(this IReelEngine engine, Entity entity, string animationName)
        {
            if (entity == null)
            {
                return Task.CompletedTask;
            }

            return engine.StartAnimationAsync(entity, animationName);
        }

        /// <summary>
        /// Resolves the force-stopped entity and returns a completed task when there is none.
        /// </summary>
        public static Task StartForceStoppedAnimationSafeAsync(this IReelEngine engine, int reelIndex, int lineIndex, string animationName)
        {
            var entity = engine.GetForceStopedEntity(reelIndex, lineIndex);
            if (entity == null)
            {
                return Task.CompletedTask;
            }

            return engine.StartAnimationAsync(entity, animationName);
        }

        /// <summary>
        /// Counterpart that does not wait; it does nothing when the cell has no force-stopped
        /// entity.
        /// </summary>
        public static void StartForceStoppedAnimation(this IReelEngine engine, int reelIndex, int lineIndex, string animationName)
        {
            var entity = engine.GetForceStopedEntity(reelIndex, lineIndex);
            if (entity == null)
            {
                return;
            }

            engine.StartAnimation(entity, animationName);
        }

        /// <summary>
        /// IconIndex overload; only Reel and Line are used for the lookup.
        /// </summary>
        public static Task StartForceStoppedAnimationSafeAsync(this IReelEngine engine, IconIndex iconIndex, string animationName)
        {
            var entity = engine.GetForceStopedEntity(iconIndex.Reel, iconIndex.Line);
            if (entity == null)
            {
                return Task.CompletedTask;
            }

            return engine.StartAnimationAsync(entity, animationName);
        }

        /// <summary>
        /// Reads the three grid components back into an IconIndex, the reverse of what SetIconId
        /// writes.
        /// </summary>
        public static IconIndex GetIconIndex(this IReelEngine engine, Entity entity)
        {
            int reelIndex = entity.Get(engine.EntityComponents.ReelIndex);
            int lineIndex = entity.Get(engine.EntityComponents.LineIndex);
            int drawableIndex = entity.Get(engine.EntityComponents.DrawableIndex);

            return new IconIndex(reelIndex, lineIndex, drawableIndex);
        }

        /// <summary>
        /// Изменяет скорость барабанов.
        /// </summary>
        /// <param name="spinSpeed">Скорость</param>
        public static void ChangeReelVelocity(this IReelEngine reelEngine, int reelIndex, int spinSpeed, int changeSpeedDuration)
        {
            // Velocity is spinSpeed * 60, scaled by the coordinate height over 640 and evaluated
            // left to right: spinSpeed 10 gives 600 at height 640 and 1200 at height 1280. Only
            // the vertical component is set.
            var currentVelocityY = spinSpeed * 60 * Utils.CoordinateSystem.Height / DEFAULT_COOR_SYSTEM_HEIGHT;
            var currentVelocityPoint = new Vector2D(0, currentVelocityY);

            reelEngine.ChangeVelocity(reelIndex, currentVelocityPoint, changeSpeedDuration);
        }
    }
}
