// Stand-in for the reel engine proper (TelmeRia.Core.ReelEngine / IReelEngine, the icons node, the entity cache and
// the typed entity components). Plain, but it keeps the reels' symbols: one entity per reel cell; Start spins a
// reel, Stop(reel, symbols) stops it on the symbols the spin response gives (the view reel) and reading a cell
// (GetStopedEntity / GetStopedIconIndex) returns them. Animations finish at once.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Entities;
using Index = Monosyne.Entities.Index;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.Components;
using ReelsEngine.ReelsSceneObjects;
using ReelsEngine.EntityTools;
using ReelsEngine.Systems;
using Monosyne.Actions.Interval;
using Monosyne.Utils;
using TelmeRia.Core.Nudging;

namespace ReelsEngine.EntityTools
{
    /// <summary>A component of the reel entities, typed: its index in the entities engine.</summary>
    public class EntityComponent<T>
    {
        public EntityComponent(Index index) { Index = index; }
        public Index Index { get; }
        public static implicit operator Index(EntityComponent<T> c) => c.Index;
    }

    public static class EntityComponentExtensions
    {
        public static T Get<T>(this Entity entity, EntityComponent<T> component) => entity.Get<T>(component.Index);
        /// <summary>An int component (reel, line, drawable index) read by its index.</summary>
        public static int Get(this Entity entity, Index index) => entity.Get<int>(index);
    }

    /// <summary>The typed components of the reel entities.</summary>
    public class EntityComponentCollection
    {
        public EntityComponentCollection(Engine engine)
        {
            EntityComponent<T> Of<T>(string name) => new EntityComponent<T>(engine.GetComponentIndex(name));
            DrawableIndex = Of<int>(ComponentNames.DrawableIndex);
            ReelIndex = Of<int>(ComponentNames.ReelIndex);
            LineIndex = Of<int>(ComponentNames.LineIndex);
            Position = Of<Vector2D>(ComponentNames.Position);
            Visible = Of<bool>(ComponentNames.Visible);
            EnumerationIndex = Of<uint>(ComponentNames.EnumerationIndex);
            Velocity = Of<Vector2D>(ComponentNames.Velocity);
            MaxVelocity = Of<Vector2D>(ComponentNames.MaxVelocity);
            AccelerationInterpolate = Of<VelocityInterpolation>(ComponentNames.AccelerationInterpolate);
            BrakingInterpolate = Of<VelocityInterpolation>(ComponentNames.BrakingInterpolate);
            BrakingCalculationInfo = Of<BrakingCalculationInfo>(ComponentNames.BrakingCalculationInfo);
            NudgeCalculationInfo = Of<NudgeCalculationInfo>(ComponentNames.NudgeCalculationInfo);
            CalculationReady = Of<bool>(ComponentNames.CalculationReadyFlag);
            PositionInReel = Of<int>(ComponentNames.PositionInReel);
            FinalPosition = Of<Vector2D>(ComponentNames.FinalPosition);
            FinalEnumerationIndex = Of<uint>(ComponentNames.FinalEnumerationIndex);
            ProcessAnimation = Of<SetArray<AbstractIntervalAction>>(ComponentNames.ProcessAnimation);
            DrawAnimation = Of<AbstractIntervalAction>(ComponentNames.DrawAnimation);
            Cached = Of<CachedEntityInfo>(ComponentNames.Cached);
        }
        public EntityComponent<int> DrawableIndex { get; }
        public EntityComponent<int> ReelIndex { get; }
        public EntityComponent<int> LineIndex { get; }
        public EntityComponent<Vector2D> Position { get; }
        public EntityComponent<bool> Visible { get; }
        public EntityComponent<uint> EnumerationIndex { get; }
        public EntityComponent<Vector2D> Velocity { get; }
        public EntityComponent<Vector2D> MaxVelocity { get; }
        public EntityComponent<VelocityInterpolation> AccelerationInterpolate { get; }
        public EntityComponent<VelocityInterpolation> BrakingInterpolate { get; }
        public EntityComponent<BrakingCalculationInfo> BrakingCalculationInfo { get; }
        public EntityComponent<NudgeCalculationInfo> NudgeCalculationInfo { get; }
        public EntityComponent<bool> CalculationReady { get; }
        public EntityComponent<int> PositionInReel { get; }
        public EntityComponent<Vector2D> FinalPosition { get; }
        public EntityComponent<uint> FinalEnumerationIndex { get; }
        /// <summary>The animations the icons play now (on the animation entity).</summary>
        public EntityComponent<SetArray<AbstractIntervalAction>> ProcessAnimation { get; }
        /// <summary>The animation an icon entity draws.</summary>
        public EntityComponent<AbstractIntervalAction> DrawAnimation { get; }
        /// <summary>The cell of the entity cache an entity stands in (none while it is not cached).</summary>
        public EntityComponent<CachedEntityInfo> Cached { get; }
    }

    /// <summary>The cell (reel, line) of the entity cache that holds an entity.</summary>
    public class CachedEntityInfo
    {
        public CachedEntityInfo(int reelIndex, int lineIndex) { ReelIndex = reelIndex; LineIndex = lineIndex; }
        public int ReelIndex { get; }
        public int LineIndex { get; }
    }
}

namespace ReelsEngine
{
    /// <summary>A reel's entities, top line first (read as a list or, by Length, as an array).</summary>
    public class ReelEntities : List<Entity>
    {
        public ReelEntities(IEnumerable<Entity> entities) : base(entities) { }
        public int Length => Count;
    }

    /// <summary>The reel entities by cell: [reel, line], and a reel's entities top line first: [reel].</summary>
    public class EntityCache : IEntityCache
    {
        private readonly Dictionary<(int, int), Entity> _cells = new Dictionary<(int, int), Entity>();
        public Entity this[int reel, int line]
        {
            get => _cells.TryGetValue((reel, line), out var e) ? e : null;
            set => _cells[(reel, line)] = value;
        }
        public ReelEntities this[int reel] => new ReelEntities(_cells.Where(c => c.Key.Item1 == reel).OrderBy(c => c.Key.Item2).Select(c => c.Value));
        /// <summary>The cell's entity, if there is one.</summary>
        public bool TryGet(int reel, int line, out Entity entity) => _cells.TryGetValue((reel, line), out entity);
        public bool TryGet<T>(int id, out T value)
        {
            var e = _cells.Values.FirstOrDefault(c => c.Id == id);
            value = e is T t ? t : default(T);
            return e is T;
        }
    }
}

namespace TelmeRia.Core.ReelsSceneObjects
{
    /// <summary>A node that draws icons: the reels' icons, or sticky/flying icons put over them.</summary>
    public class IconsNode : ContainerNode, IReelsIconsObject
    {
        public IconsNode(Game game) : base("icons") { Game = game; }
        public ContainerNode Node => this;
        public List<IconsInfo> DrawableIcons { get; } = new List<IconsInfo>();
        public IComparer<IconsInfo> IconDrawOrderComparer { get; set; }
    }
}

namespace TelmeRia.Core
{
    public interface IReelEngine : TelmeRia.Shared.Slot.Common.Environment.IUpdatable
    {
        IReelsConfig ReelConfig { get; }
        InternalReelsConfig InternalConfig { get; }
        Engine EntitiesEngine { get; }
        EntityComponentCollection EntityComponents { get; }
        EntityCache EntityCache { get; }
        IIconModel IconModel { get; }
        IIconEnumerator IconEnumerator { get; }
        IReelsIconsObject IconRenderObject { get; }
        IReelsIconsObject AnimIconRenderObject { get; }
        bool Active { get; set; }
        event Action<int> ReelStoped;
        event Action<int> ReelAccelerated;
        event Action<int> ReelDirectionChange;
        event Action SlotsStoped;
        event Action SlotsAccelerated;
        void Start(int reelIndex, Vector2D velocity, float accelerationTime);
        void Stop(int reelIndex, IEnumerable<int> winTapes);
        void ChangeVelocity(int reelIndex, Vector2D velocity, float time);
        /// <summary>The entity stopped in the cell (an engine of one line: its line 0).</summary>
        Entity GetStopedEntity(int reelIndex, int lineIndex = 0);
        Entity GetForceStopedEntity(int reel, int line = 0);
        int GetStopedIconIndex(int reelIndex, int lineIndex);
        void StartAnimation(Entity entity, string animation = "", Action done = null);
        Task StartAnimationAsync(Entity entity, string animation = "", CancellationToken token = default(CancellationToken));
        void StopAnimation(Entity entity, string animation = "");
        void StopAllAnimations();
        void SetVisible(Entity entity, bool visible);
        Vector2D GetIconPositionOnReels(Point cell);
        Vector2D GetIconMiddlePosition(Entity entity);
        void NudgeReel(int reelIndex, uint offset, IEnumerable<int> winTape, Vector2D velocity);
    }

    /// <summary>The reels of a slot: an entity per cell, spun and stopped reel by reel.</summary>
    public class ReelEngine : IReelEngine
    {
        private readonly HashSet<int> _spinning = new HashSet<int>();
        private readonly Dictionary<Entity, string> _animations = new Dictionary<Entity, string>();
        private readonly Dictionary<int, Vector2D> _velocities = new Dictionary<int, Vector2D>();
        private readonly IReelsConfig _config;

        public ReelEngine(Game game, IReelsIconsObject iconRenderObject, IReelsIconsObject animIconRenderObject, IIconModel iconModel,
            IReelsConfig config, IIconEnumerator iconEnumerator, bool fixFirstLineShift = false)
        {
            Game = game; IconRenderObject = iconRenderObject; AnimIconRenderObject = animIconRenderObject;
            IconModel = iconModel; _config = config; IconEnumerator = iconEnumerator; FixFirstLineShift = fixFirstLineShift;
            var entitiesEngine = new ReelEntitiesEngine();
            entitiesEngine.EntityStopped += e => EntityStoped?.Invoke(e);
            EntitiesEngine = entitiesEngine;
            EntityComponents = new EntityComponentCollection(EntitiesEngine);
        }

        // a second constructor, not an optional parameter: engines are made by reflection (Activator) with an argument list
        public ReelEngine(Game game, IReelsIconsObject iconRenderObject, IReelsIconsObject animIconRenderObject, IIconModel iconModel,
            IReelsConfig config, IIconEnumerator iconEnumerator, bool fixFirstLineShift, bool mirrorReelFramesAddPosition)
            : this(game, iconRenderObject, animIconRenderObject, iconModel, config, iconEnumerator, fixFirstLineShift)
        {
            // the stand-in draws no reel frames: nothing reads whether their added position is mirrored
        }

        // --- the inner systems (ReelsEngine.Systems), made by CreateSystems; engines for other reels replace them
        public MovementSystem MovementSystemSystem { get; protected set; }
        public AccelerationSystem AccelerationSystem { get; protected set; }
        public BrakingSystem BrakingSystem { get; protected set; }
        public AbstractSystem BrakingCalculationSystem { get; protected set; }
        public AfterBrakingSystem AfterBrakingSystem { get; protected set; }
        public AnimationSystem AnimationSystem { get; protected set; }
        public RenderSystem RenderSystem { get; protected set; }
        public CommandSystem CommandSystem { get; protected set; }
        public NudgeReelSystem NudgeSystem { get; protected set; }
        /// <summary>An entity has stopped (at its line).</summary>
        public event Action<Entity> EntityStoped;

        public Game Game { get; }
        public bool FixFirstLineShift { get; }
        public IReelsConfig ReelConfig => InternalConfig ?? _config;
        public InternalReelsConfig InternalConfig { get; protected set; }
        public Engine EntitiesEngine { get; }
        public EntityComponentCollection EntityComponents { get; }
        public EntityCache EntityCache { get; } = new EntityCache();
        public IIconModel IconModel { get; }
        public IIconEnumerator IconEnumerator { get; }
        public IReelsIconsObject IconRenderObject { get; }
        public IReelsIconsObject AnimIconRenderObject { get; }
        private bool _active = true;
        public bool Active { get => _active; set { if (_active == value) return; _active = value; ActiveChanged?.Invoke(this); } }
        /// <summary>Raised when Active changes (the multi engine slots show and hide an engine's icons with it).</summary>
        public event Action<ReelEngine> ActiveChanged;

        /// <summary>The frame tick. The stand-in's reels stop and animate at once, so a tick has nothing to move.</summary>
        public virtual void Update(GameTime gameTime) => EntitiesEngine.Update(gameTime);

        /// <summary>The slot is closed: the engine stops telling its listeners.</summary>
        public virtual void Dispose()
        {
            _spinning.Clear();
            _animations.Clear();
        }

        /// <summary>The reels now spinning.</summary>
        public IReadOnlyCollection<int> SpinningReels => _spinning;
        /// <summary>The animation an entity plays (till stopped), if any.</summary>
        public string GetAnimation(Entity entity) => entity != null && _animations.TryGetValue(entity, out var a) ? a : null;

        public event Action<int> ReelStoped;
        public event Action<int> ReelAccelerated;
        public event Action<int> ReelDirectionChange;
        public event Action SlotsStoped;
        public event Action SlotsAccelerated;

        public virtual ReelEngine Initialize()
        {
            CreateInternalConfig(_config);
            // the systems first: a rhombus engine's entities are placed by its braking system and after-braking cache
            CreateSystems();
            CreateEntities();
            return this;
        }

        protected virtual void CreateInternalConfig(IReelsConfig config)
        {
            InternalConfig = config as InternalReelsConfig ?? new InternalReelsConfig(config);
        }

        protected virtual void CreateEntities()
        {
            for (var reel = 0; reel < InternalConfig.ReelCount; reel++)
                for (var line = 0; line < InternalConfig.LineCount; line++)
                    EntityCache[reel, line] = CreateCellEntity(reel, line, IconEnumerator?.GetInitial(reel, (uint)line) ?? 0);
        }

        protected virtual void CreateSystems()
        {
            MovementSystemSystem = new MovementSystem(EntitiesEngine, InternalConfig, EntityComponents) { UpdateOrder = 600 };
            AccelerationSystem = new AccelerationSystem(EntitiesEngine, EntityComponents) { UpdateOrder = 700 };
            AccelerationSystem.EntityAccelerated += OnEntityAccelerated;
            BrakingSystem = new BrakingSystem(EntitiesEngine, EntityComponents) { UpdateOrder = 400 };
            BrakingSystem.DirectionChange += OnReelDirectionChange;
            BrakingCalculationSystem = new BrakingCalculationSystem(EntitiesEngine, InternalConfig, IconEnumerator) { UpdateOrder = 701 };
            AfterBrakingSystem = new AfterBrakingSystem(EntitiesEngine, EntityCache) { UpdateOrder = 800 };
            AnimationSystem = new AnimationSystem(EntitiesEngine, IconModel, EntityComponents) { UpdateOrder = 900 };
            AnimationSystem.OnAnimStopped += OnAnimationStopped;
            RenderSystem = new RenderSystem(EntitiesEngine, IconRenderObject, EntityComponents) { UpdateOrder = 1100 };
            CommandSystem = new CommandSystem(EntitiesEngine, AnimationSystem, BrakingSystem, AccelerationSystem, RenderSystem) { UpdateOrder = 100 };
            NudgeSystem = CreateNudgeSystem();
            foreach (var system in new AbstractSystem[] { MovementSystemSystem, AccelerationSystem, BrakingSystem, BrakingCalculationSystem, AfterBrakingSystem, AnimationSystem, RenderSystem, CommandSystem, NudgeSystem })
                system?.Register();
        }

        protected virtual NudgeReelSystem CreateNudgeSystem() => new NudgeReelSystem(EntitiesEngine, IconEnumerator, ReelConfig, EntityComponents) { UpdateOrder = 500 };

        protected virtual void OnEntityAccelerated(Entity entity) { }
        protected virtual void OnReelDirectionChange(int reelIndex) => ReelDirectionChange?.Invoke(reelIndex);
        protected virtual void OnAnimationStarted(Entity entity) { }
        protected virtual void OnAnimationStopped(Entity entity) { if (entity != null) _animations.Remove(entity); }

        /// <summary>A velocity per second as the distance of one frame (60 frames a second).</summary>
        protected Vector2D ToVectorInFrames(Vector2D velocity) => velocity / 60f;

        private Entity CreateCellEntity(int reel, int line, int iconId)
        {
            var entity = new Entity(EntitiesEngine);
            entity.AddComponent(ComponentNames.Position, GetIconPositionOnReels(new Point(reel, line)));
            entity.AddComponent(ComponentNames.DrawableIndex, iconId);
            entity.AddComponent(ComponentNames.ReelIndex, reel);
            entity.AddComponent(ComponentNames.LineIndex, line);
            entity.AddComponent(ComponentNames.Cached, new CachedEntityInfo(reel, line));
            entity.AddComponent(ComponentNames.EnumerationIndex, (uint)Math.Max(line, 0));
            entity.AddComponent(ComponentNames.Visible, true);
            entity.Register();
            return entity;
        }

        public virtual void Start(int reelIndex, Vector2D velocity, float accelerationTime)
        {
            var first = _spinning.Count == 0;
            _spinning.Add(reelIndex);
            _velocities[reelIndex] = velocity;
            var tapes = (IconEnumerator as DefaultIconEnumerator)?.GetReel(reelIndex);
            ReelAccelerated?.Invoke(reelIndex);
            var corrected = (IconEnumerator as DefaultIconEnumerator)?.GetReel(reelIndex);
            if (first) SlotsAccelerated?.Invoke();
            // a reel given other symbols to stop on as it reaches its speed (a nudge's correction, which the engine brakes it
            // onto: 155's Slot155IconMovingComponent) stops on them
            if (corrected?.Count > 0 && !ReferenceEquals(corrected, tapes)) Stop(reelIndex, corrected);
        }

        /// <summary>Stops the reel on these symbols (top line first).</summary>
        public virtual void Stop(int reelIndex, IEnumerable<int> winTapes)
        {
            var tapes = winTapes?.ToList() ?? new List<int>();
            IconEnumerator?.SetWinTapes(reelIndex, tapes);
            for (var line = 0; line < tapes.Count; line++)
                (EntityCache[reelIndex, line] ?? (EntityCache[reelIndex, line] = CreateCellEntity(reelIndex, line, tapes[line])))
                    .Set(EntityComponents.DrawableIndex.Index, tapes[line]);
            _velocities[reelIndex] = new Vector2D(0, 0);
            foreach (var entity in EntityCache[reelIndex]) EntityStoped?.Invoke(entity);
            ReelDirectionChange?.Invoke(reelIndex);
            var wasSpinning = _spinning.Remove(reelIndex);
            ReelStoped?.Invoke(reelIndex);
            if (wasSpinning && _spinning.Count == 0) SlotsStoped?.Invoke();
        }

        /// <summary>An entity has reached its speed (the free-fall reels start cell by cell).</summary>
        public event Action<Entity> EntityAccelerated;

        /// <summary>Starts one cell of a reel (the stand-in's cells are at full speed at once).</summary>
        public virtual void StartEntity(int reelIndex, int lineIndex, Vector2D velocity, float accelerationTime)
        {
            var first = _spinning.Count == 0;
            _spinning.Add(reelIndex);
            _velocities[reelIndex] = velocity;
            var entity = GetForceStopedEntity(reelIndex, lineIndex);
            EntityAccelerated?.Invoke(entity);
            if (first) SlotsAccelerated?.Invoke();
        }

        /// <summary>Stops one cell of a reel on this symbol; the reel has stopped when its last spinning cell has.</summary>
        public virtual void StopEntity(int reelIndex, int lineIndex, int winTape)
        {
            IconEnumerator?.SetWinIndex(reelIndex, lineIndex, winTape);
            var entity = GetForceStopedEntity(reelIndex, lineIndex);
            entity.Set(EntityComponents.DrawableIndex.Index, winTape);
            EntityStoped?.Invoke(entity);
            if (lineIndex != 0) return;
            _velocities[reelIndex] = new Vector2D(0, 0);
            var wasSpinning = _spinning.Remove(reelIndex);
            ReelStoped?.Invoke(reelIndex);
            if (wasSpinning && _spinning.Count == 0) SlotsStoped?.Invoke();
        }

        /// <summary>Moves the stopped reel on by offset cells, onto these symbols (top line first).</summary>
        public virtual void NudgeReel(int reelIndex, uint offset, IEnumerable<int> winTape, Vector2D velocity)
        {
            _velocities[reelIndex] = velocity;
            var tape = winTape?.ToList() ?? new List<int>();
            NudgeSystem?.NugdeReel(reelIndex, offset, tape, velocity);
            Stop(reelIndex, tape);
        }

        public virtual void ChangeVelocity(int reelIndex, Vector2D velocity, float time) => _velocities[reelIndex] = velocity;

        public Vector2D GetVelocity(int reelIndex) => _velocities.TryGetValue(reelIndex, out var v) ? v : new Vector2D(0, 0);

        public Entity GetStopedEntity(int reelIndex, int lineIndex) => EntityCache[reelIndex, lineIndex];

        /// <summary>The cell's entity, also for cells above or below the visible lines (made when first asked).</summary>
        public Entity GetForceStopedEntity(int reel, int line = 0) =>
            EntityCache[reel, line] ?? (EntityCache[reel, line] = CreateCellEntity(reel, line, 0));

        public int GetStopedIconIndex(int reelIndex, int lineIndex)
        {
            var entity = GetStopedEntity(reelIndex, lineIndex);
            return entity == null ? -1 : entity.Get<int>(EntityComponents.DrawableIndex.Index);
        }

        public virtual void StartAnimation(Entity entity, string animation = "", Action done = null)
        {
            if (entity != null) _animations[entity] = animation ?? string.Empty;
            done?.Invoke();
        }

        public Task StartAnimationAsync(Entity entity, string animation = "", CancellationToken token = default(CancellationToken))
        {
            StartAnimation(entity, animation);
            return Task.CompletedTask;
        }

        public virtual void StopAnimation(Entity entity, string animation = "")
        {
            if (entity != null) _animations.Remove(entity);
        }

        public void StopAllAnimations() => _animations.Clear();

        public void SetVisible(Entity entity, bool visible) => entity?.Set(EntityComponents.Visible.Index, visible);

        public Vector2D GetIconPositionOnReels(Point cell)
        {
            var size = ReelConfig.SymbolSize;
            var offset = ReelConfig.Offset;
            return new Vector2D((float)Math.Ceiling(cell.X * size.X + offset.X), cell.Y * size.Y);
        }

        public Vector2D GetIconMiddlePosition(Entity entity) =>
            ReelConfig.SlotPosition + entity.Get<Vector2D>(EntityComponents.Position.Index) + new Vector2D(ReelConfig.SymbolSize.X / 2, ReelConfig.SymbolSize.Y / 2);
    }
}
