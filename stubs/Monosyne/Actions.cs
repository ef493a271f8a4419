// Stand-in for the Monosyne engine's actions (Monosyne.Actions, Monosyne.Actions.Interval).
// Plain: an action runs to its end at once when started, so awaiting code goes on; task-backed actions await their task.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Monosyne.Actions
{
    public abstract class AbstractAction
    {
        private List<Action> _once;
        public event Action Done;
        public event Action Beginning;
        public bool IsDone { get; protected set; }
        public bool IsStarted { get; private set; }
        public string Name { get; set; }

        public virtual void Begin() { IsStarted = true; IsDone = false; Beginning?.Invoke(); }
        public virtual void Step(float elapsedMs) { IsDone = true; }
        public virtual void End()
        {
            IsDone = true;
            Done?.Invoke();
            if (_once == null) return;
            var once = _once; _once = null;
            foreach (var a in once) a();
        }
        public virtual void Stop() => IsDone = true;
        public void SubscribeFireOnceEvent(Action action) => (_once ?? (_once = new List<Action>())).Add(action);
        public void SubscribeFireOnceEvent(Action<Action> onSubscribe, Action<Action> onUnSubscribe, Action onEvent) =>
            Monosyne.Ext.Utils.EventUtils.SubscribeFireOnceEvent(onSubscribe, onUnSubscribe, onEvent);

        /// <summary>Begins, steps until done (in one go) and ends the action.</summary>
        public virtual void RunToEnd()
        {
            Begin();
            // Steps of StepSize milliseconds, at most 10000 of them, take the place of the
            // engine's frame-by-frame stepping. An interval action's step is its whole duration,
            // so one step normally ends it: for a 300 ms delay, one step of 300 brings the elapsed
            // time to 300 and it is done.
            for (var i = 0; !IsDone && i < 10000; i++) Step(StepSize);
            End();
        }

        /// <summary>Like RunToEnd, but waits for work the action hands to a task.</summary>
        public virtual Task RunToEndAsync() { RunToEnd(); return Task.CompletedTask; }
        protected virtual float StepSize => 1000f;
    }

    /// <summary>Runs an action on a frame pulse: started on the thread that ticks the pulse, to its end on the next frame (as
    /// the engine steps it from the frames after Start); at once when no loop ticks it or another thread starts it.</summary>
    public class ActionActivator : IDisposable
    {
        private Action _pending;
        public ActionActivator(IFramePulse framePulse, AbstractAction action) { FramePulse = framePulse; Action = action; }
        public ActionActivator(AbstractAction action) : this(null, action) { }
        public ActionActivator(IFramePulse framePulse) : this(framePulse, null) { }
        public IFramePulse FramePulse { get; }
        public AbstractAction Action { get; set; }
        /// <summary>Whether the action is running (until the frame it runs to its end in).</summary>
        public bool Started { get; private set; }
        public bool Pause { get; set; }
        public event Action Ended;
        public void Start()
        {
            Started = true;
            var action = Action;
            Action run = null;
            run = () => { if (_pending != run) return; _pending = null; action?.RunToEnd(); End(); };
            _pending = run;
            if (FramePulse is FramePulse pulse && pulse.TickThread == System.Threading.Thread.CurrentThread) pulse.NextFrame(run); else run();
        }
        public Task StartAsync()
        {
            Started = true;
            return (Action?.RunToEndAsync() ?? Task.CompletedTask).ContinueWith(_ => End(), TaskContinuationOptions.ExecuteSynchronously);
        }
        public void Stop() { _pending = null; if (Started) { Action?.Stop(); End(); } }
        /// <summary>Ends the run: an action still waiting for its frame runs to its end now.</summary>
        public void End() { _pending?.Invoke(); if (!Started) return; Started = false; Ended?.Invoke(); }
        public void Dispose() => Stop();
    }

    /// <summary>Calls a function once when run.</summary>
    public class FuncIntervalAction : Interval.AbstractIntervalAction
    {
        private readonly Action _func;
        /// <summary>The flags name how the engine runs the call (at once, completing by itself, resetting); the
        /// stand-in runs every call at once.</summary>
        public FuncIntervalAction(Action func, bool callOnBegin = false, bool isInstant = false, bool selfishCompletion = false, bool autoreset = false, bool shouldAutoRemove = false, bool isCritical = false, bool fade = false, bool awaitEnd = false)
        {
            _func = func; CallOnBegin = callOnBegin; IsInstant = isInstant; SelfishCompletion = selfishCompletion; Autoreset = autoreset;
        }
        public bool CallOnBegin { get; }
        public bool IsInstant { get; }
        public bool SelfishCompletion { get; }
        public bool Autoreset { get; }
        /// <summary>Whether the engine runs the call while the game is idle too.</summary>
        public bool ExecuteInIdle { get; set; }
        protected override bool Update(float elapsedTime, float lastUpdateTime) { _func?.Invoke(); return true; }
    }

    /// <summary>Runs its actions one after the other.</summary>
    public class SeriesAction : Interval.SequenceInterval
    {
        public SeriesAction(params AbstractAction[] actions) : base(actions) { }
        public SeriesAction(IEnumerable<AbstractAction> actions) : base(actions) { }
    }
}

namespace Monosyne.Actions
{
    /// <summary>An action that runs over a time (AbstractIntervalAction).</summary>
    public interface IIntervalAction { }
}

namespace Monosyne.Actions.Interval
{
    public abstract class AbstractIntervalAction : AbstractAction, IIntervalAction
    {
        private float _elapsed;
        protected AbstractIntervalAction() { }
        protected AbstractIntervalAction(float durationInMilliseconds) { DurationInMilliseconds = durationInMilliseconds; }
        public float DurationInMilliseconds { get; set; }
        /// <summary>How fast the action runs (1: as written).</summary>
        public float TimeScale { get; set; } = 1;
        public float Duration { get => DurationInMilliseconds; set => DurationInMilliseconds = value; }
        public float ElapsedTime => _elapsed;
        public float Progress => DurationInMilliseconds <= 0 ? 1 : System.Math.Min(1, _elapsed / DurationInMilliseconds);
        public override void Begin() { base.Begin(); _elapsed = 0; }
        public override void Step(float elapsedMs)
        {
            _elapsed += elapsedMs;
            if (Update(_elapsed, elapsedMs)) IsDone = true;
        }
        protected virtual bool Update(float elapsedTime, float lastUpdateTime) => elapsedTime >= DurationInMilliseconds;
        protected override float StepSize => System.Math.Max(1f, DurationInMilliseconds);
    }

    public class EmptyIntervalAction : AbstractIntervalAction
    {
        public EmptyIntervalAction() { }
        public EmptyIntervalAction(float delay) : base(delay) { }
        public EmptyIntervalAction(TimeSpan duration) : base((float)duration.TotalMilliseconds) { }
    }

    public abstract class CompositeIntervalAction : AbstractIntervalAction
    {
        protected readonly List<AbstractAction> Actions;
        protected CompositeIntervalAction(IEnumerable<AbstractAction> actions) { Actions = (actions ?? Enumerable.Empty<AbstractAction>()).Where(a => a != null).ToList(); }
        public IReadOnlyList<AbstractAction> Children => Actions;
        public void Add(AbstractAction action) { if (action != null) Actions.Add(action); }
        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            // Each child is run to its end in list order within this one update, so a
            // ParallelInterval started without RunToEndAsync runs its children one after another,
            // not together.
            foreach (var a in Actions.ToList()) a.RunToEnd();
            return true;
        }
    }

    public class SequenceInterval : CompositeIntervalAction
    {
        public SequenceInterval(params AbstractAction[] actions) : base(actions) { }
        public SequenceInterval(IEnumerable<AbstractAction> actions) : base(actions) { }
        public override async Task RunToEndAsync()
        {
            Begin();
            foreach (var a in Actions.ToList()) await a.RunToEndAsync();
            IsDone = true;
            End();
        }
    }

    public class ParallelInterval : CompositeIntervalAction
    {
        public ParallelInterval(params AbstractAction[] actions) : base(actions) { }
        public ParallelInterval(IEnumerable<AbstractAction> actions) : base(actions) { }
        public override async Task RunToEndAsync()
        {
            Begin();
            await Task.WhenAll(Actions.ToList().Select(a => a.RunToEndAsync()));
            IsDone = true;
            End();
        }
    }

    public class RepeatInterval : AbstractIntervalAction
    {
        private readonly AbstractAction _action;
        public RepeatInterval(AbstractAction action, int count = 1) { _action = action; Count = count; }
        public int Count { get; }
        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            // A count of 0 or less still runs the action exactly once here, which is not the
            // endless repeat that the Repeat summary names for 0.
            for (var i = 0; i < System.Math.Max(1, Count); i++) _action?.RunToEnd();
            return true;
        }
    }

    /// <summary>The repeated action under its other name (a count of 0 repeats it as long as it runs).</summary>
    public class Repeat : RepeatInterval
    {
        public Repeat(AbstractAction action, int count = 1) : base(action, count) { }
    }

    public class TimedIntervalAction : AbstractIntervalAction
    {
        private readonly AbstractAction _action;
        public TimedIntervalAction(AbstractAction action, float durationInMilliseconds) : base(durationInMilliseconds) { _action = action; }
        protected override bool Update(float elapsedTime, float lastUpdateTime) { _action?.RunToEnd(); return true; }
        public override async Task RunToEndAsync() { Begin(); if (_action != null) await _action.RunToEndAsync(); IsDone = true; End(); }
    }

    /// <summary>Makes its action when run.</summary>
    public class LazyAction : AbstractIntervalAction
    {
        private readonly Func<AbstractAction> _factory;
        public LazyAction(Func<AbstractAction> factory) { _factory = factory; }
        public LazyAction(Func<AbstractIntervalAction> factory) { _factory = factory; }
        protected override bool Update(float elapsedTime, float lastUpdateTime) { _factory?.Invoke()?.RunToEnd(); return true; }
        public override async Task RunToEndAsync() { Begin(); var a = _factory?.Invoke(); if (a != null) await a.RunToEndAsync(); IsDone = true; End(); }
    }

    /// <summary>A lazy action that lets go of what it built once it is done (the engine's GC-friendly form).</summary>
    public class GCFriendlyLazyAction : LazyAction
    {
        public GCFriendlyLazyAction(Func<AbstractIntervalAction> factory) : base(factory) { }
    }

    /// <summary>Runs a task when run; done when the task is.</summary>
    public class LazyTaskAction : AbstractIntervalAction
    {
        private readonly Func<CancellationToken, Task> _factory;
        private readonly CancellationToken _token;
        public LazyTaskAction(Func<CancellationToken, Task> factory, CancellationToken token = default(CancellationToken)) { _factory = factory; _token = token; }
        public LazyTaskAction(Func<Task> factory, CancellationToken token = default(CancellationToken)) : this(_ => factory(), token) { }
        public Task Task { get; private set; }
        /// <summary>
        /// Update only starts the task and reports the action done at once without waiting for the
        /// task; only RunToEndAsync awaits it, and there a cancellation is swallowed so End still
        /// runs.
        /// </summary>
        protected override bool Update(float elapsedTime, float lastUpdateTime) { Task = Task ?? _factory?.Invoke(_token) ?? Task.CompletedTask; return true; }
        public override async Task RunToEndAsync()
        {
            Begin();
            Task = _factory?.Invoke(_token) ?? Task.CompletedTask;
            try { await Task; } catch (OperationCanceledException) { }
            IsDone = true; End();
        }
    }

    /// <summary>Wraps another action.</summary>
    public class IntervalAction : AbstractIntervalAction
    {
        private readonly AbstractAction _action;
        public IntervalAction(AbstractAction action) { _action = action; }
        protected override bool Update(float elapsedTime, float lastUpdateTime) { _action?.RunToEnd(); return true; }
        public override async Task RunToEndAsync() { Begin(); if (_action != null) await _action.RunToEndAsync(); IsDone = true; End(); }
    }

    /// <summary>Moves a value from one end to the other; the stand-in reports the end value at once.</summary>
    public class InterpolateIntervalAction<T> : AbstractIntervalAction
    {
        public T From { get; set; }
        public T To { get; set; }
        public T StartValue { get => From; set => From = value; }
        public T EndValue { get => To; set => To = value; }
        public Func<T, T, float, T> Interpolation { get; set; }
        public Func<T, T, float, T> InterpolateFunction { get => Interpolation; set => Interpolation = value; }
        public Func<float, float> TimeFunction { get; set; }
        public event Action<T> ValueChange;
        /// <summary>The value the action interpolated last.</summary>
        public T Value { get; protected set; }
        public InterpolateIntervalAction<T> WithParameters(float duration, T from, T to, Func<T, T, float, T> interpolation)
        {
            DurationInMilliseconds = duration; From = from; To = to; Interpolation = interpolation; return this;
        }
        public InterpolateIntervalAction<T> WithParameters(float duration, T from, T to, Func<T, T, float, T> interpolation, Action<T> onChange)
        {
            WithParameters(duration, from, to, interpolation); if (onChange != null) ValueChange += onChange; return this;
        }
        public InterpolateIntervalAction<T> WithDuration(float duration) { DurationInMilliseconds = duration; return this; }
        public InterpolateIntervalAction<T> WithValues(T from, T to) { From = from; To = to; return this; }
        public InterpolateIntervalAction<T> WithInterpolateFunction(Func<T, T, float, T> interpolation) { Interpolation = interpolation; return this; }
        public InterpolateIntervalAction<T> WithTimeFunction(Func<float, float> timeFunction) { TimeFunction = timeFunction; return this; }
        public InterpolateIntervalAction<T> WithAction(Action<T> onChange) { if (onChange != null) ValueChange += onChange; return this; }
        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            var t = TimeFunction?.Invoke(Progress) ?? Progress;
            Value = Interpolation != null ? Interpolation(From, To, t) : To;
            ValueChange?.Invoke(Value);
            return t >= 1;
        }
    }
}
