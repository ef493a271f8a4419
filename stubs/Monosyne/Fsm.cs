// Stand-in for the Monosyne state machines (Monosyne.Fsm) and engine events (Monosyne.Events, Monosyne.Events.Filters).
// Plain: a state machine keeps its states and transitions; an event moves it along a matching transition, or to the
// state of that name (made blank when the scene has none); entering a state runs its enter action, and events posted
// meanwhile, or while the state before is left, wait until it is done (a task action is done when its task is).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Actions.Interval;
using Monosyne.Events;

namespace Monosyne.Events
{
    public class Event
    {
        public Event() { }
        public bool IsAccepted { get; private set; }
        public void Accept() => IsAccepted = true;
        public void Ignore() => IsAccepted = false;
    }

    /// <summary>An event that carries a parameter (the typed ones derive from it).</summary>
    public class ParamEvent : Event { }

    public class ParamEvent<T> : ParamEvent
    {
        public ParamEvent(T param) { Param = param; }
        public T Param { get; }
        public override string ToString() => "ParamEvent(" + Param + ")";
    }

    /// <summary>What the on-screen keyboard did.</summary>
    public enum SoftInputState { Open, AndroidKeyboardChanged }

    /// <summary>The on-screen keyboard opened or changed (sent to the widgets).</summary>
    public class SoftInputEvent : Event
    {
        public SoftInputEvent(SoftInputState state) { State = state; }
        public SoftInputState State { get; }
    }

    public interface IEventListener
    {
        void SendEvent(Event e);
    }

    public abstract class AbstractEventFilter
    {
        /// <summary>True when the filter took the event (a filter that does not say takes none).</summary>
        public virtual bool FilterEvent(IEventListener listener, Event e) => false;
    }

    public abstract class AbstractTouchEvent : Event
    {
        protected AbstractTouchEvent(Monosyne.Input.Touch touch = null) { Touch = touch; }
        public Monosyne.Input.Touch Touch { get; set; }
        public Monosyne.Input.Touch DownTouch => Touch;
        public Monosyne.Input.Touch MoveTouch => Touch;
        public Monosyne.Input.Touch UpTouch => Touch;
        public bool FilterEvent<T>() where T : AbstractTouchEvent => this is T;
        /// <summary>Calls the action when this is an event of that kind.</summary>
        public bool FilterEvent<T>(Action action) where T : AbstractTouchEvent { if (!(this is T)) return false; action?.Invoke(); return true; }
        /// <summary>As FilterEvent&lt;T&gt;(action); <paramref name="handled"/> says the touch goes no further (nothing here passes it on).</summary>
        public bool FilterEvent<T>(Action action, bool handled) where T : AbstractTouchEvent => FilterEvent<T>(action);
    }
    public class TouchEvent : AbstractTouchEvent { public TouchEvent(Monosyne.Input.Touch touch = null) : base(touch) { } }
    public class DownEvent : AbstractTouchEvent { public DownEvent(Monosyne.Input.Touch touch = null) : base(touch) { } }
    public class UpEvent : AbstractTouchEvent { public UpEvent(Monosyne.Input.Touch touch = null) : base(touch) { } }
    public class MoveEvent : AbstractTouchEvent { public MoveEvent(Monosyne.Input.Touch touch = null) : base(touch) { } }
    public class ClickEvent : AbstractTouchEvent { public ClickEvent(Monosyne.Input.Touch touch = null) : base(touch) { } }
    public class CancelTouchEvent : AbstractTouchEvent { public CancelTouchEvent(Monosyne.Input.Touch touch = null) : base(touch) { } }
    public class LongTouchEvent : AbstractTouchEvent { public LongTouchEvent(Monosyne.Input.Touch touch = null) : base(touch) { } }
}

namespace Monosyne
{
    /// <summary>Helpers for the engine's event delegates.</summary>
    public static class DelegateHelper
    {
        /// <summary>Calls the action when the event is one of that kind.</summary>
        public static bool FilterEvent<T>(Monosyne.Events.AbstractTouchEvent e, Action action) where T : Monosyne.Events.AbstractTouchEvent
            => e != null && e.FilterEvent<T>(action);
    }
}

namespace Monosyne.Events.Filters
{
    /// <summary>Calls an action when a named event comes.</summary>
    public class EventNameFilter : AbstractEventFilter
    {
        private readonly string _eventName;
        private readonly Action _action;
        public EventNameFilter(string eventName, Action action) { _eventName = eventName; _action = action; }
        public override bool FilterEvent(IEventListener listener, Event e)
        {
            if (!(e is ParamEvent<string> p) || p.Param != _eventName) return false;
            _action?.Invoke();
            return true;
        }
    }
}

namespace Monosyne.Input
{
    public enum TouchDeviceType { Regular, Finger, Mouse, Stylus }

    public class Touch
    {
        public Touch() { }
        public Touch(TouchDeviceType deviceType, bool isPrimary, int id, Point location, double time)
        {
            DeviceType = deviceType; IsPrimary = isPrimary; Id = id; Location = location; ScreenLocation = location; Time = time;
        }
        public TouchDeviceType DeviceType { get; set; }
        public bool IsPrimary { get; set; }
        public int Id { get; set; }
        public Vector2D Location { get; set; }
        public Point ScreenLocation { get; set; }
        /// <summary>When the touch happened, in milliseconds.</summary>
        public double Time { get; set; }
        public int Count { get; set; }
        public bool Handled { get; set; }
    }

    public enum SwipeDirection { None, Left, Right, Up, Down, DirectionLeft = Left, DirectionRight = Right, DirectionUp = Up, DirectionDown = Down }

    /// <summary>The touch screen: raises Down/Up/Move for each touch the launcher passes.</summary>
    public class TouchPanel
    {
        /// <summary>The touch that starts a gesture.</summary>
        public event Action<Touch> Down;
        /// <summary>(touch, first touch of the gesture)</summary>
        public event Action<Touch, Touch> Up;
        public event Action<Touch, Touch> Move;
        public void RaiseDown(Touch t) => Down?.Invoke(t);
        public void RaiseUp(Touch t, Touch first = null) => Up?.Invoke(t, first ?? t);
        public void RaiseMove(Touch t, Touch first = null) => Move?.Invoke(t, first ?? t);
    }

    public abstract class AbstractTouchTranslator
    {
        protected AbstractTouchTranslator() : this(new TouchPanel()) { }
        protected AbstractTouchTranslator(TouchPanel touchPanel) { TouchPanel = touchPanel; }
        /// <summary>The touches the game gets, as the screen's touch panel gives them.</summary>
        public TouchPanel TouchPanel { get; }
        public event Action<Touch> TouchDown;
        public event Action<Touch> TouchUp;
        public event Action<Touch> TouchMove;
        public virtual void OnTouchDown(Touch t) => TouchDown?.Invoke(t);
        public virtual void OnTouchUp(Touch t) => TouchUp?.Invoke(t);
        public virtual void OnTouchMove(Touch t) => TouchMove?.Invoke(t);
    }

    /// <summary>The platform's translator: hands on the touches of the platform's touch panel (the stand-in's screen is
    /// the game's design size, so a touch's location needs no translating).</summary>
    public class TouchTranslator : AbstractTouchTranslator
    {
        public TouchTranslator(Monosyne.Platform.IPlatform platform) : base(platform.TouchPanel) { }
    }
}

namespace Monosyne.Fsm
{
    public enum StateType { Normal, Initial, Final }
    public enum StateStatus { Inactive, Entering, Active, Exiting, Exited }

    public abstract class AbstractState
    {
        private AbstractIntervalAction _enterAction;
        protected AbstractState() { }
        protected AbstractState(StateType type) { Type = type; }
        public string Id { get; set; }
        public StateType Type { get; set; }
        public StateStatus Status { get; protected set; }
        public ExclusiveState Parent { get; internal set; }
        /// <summary>The top state machine this state is in.</summary>
        public AbstractState Root => Parent == null ? this : Parent.Root;
        public AbstractIntervalAction EnterAction { get => _enterAction ?? (_enterAction = new EmptyIntervalAction(0)); set => _enterAction = value; }
        public AbstractIntervalAction ExitAction { get; set; }
        public bool IsActive => Status == StateStatus.Active;
        /// <summary>The active states under this one, outermost first (a simple state: itself, when active).</summary>
        /// <summary>Calls the action each time the state is entered.</summary>
        public AbstractState SubscribeOnEntered(Action action) { Entered += action; return this; }
        /// <summary>Calls the action each time the state is left.</summary>
        public AbstractState SubscribeOnExited(Action action) { Exited += action; return this; }
        public virtual IList<AbstractState> GetActiveStates() => IsActive ? new List<AbstractState> { this } : new List<AbstractState>();
        public event Action Entering;
        public event Action Entered;
        public event Action EnterActionDone;
        public event Action Exited;
        public event Action<Event> EventPosted;

        public virtual void Enter()
        {
            Status = StateStatus.Entering;
            Entering?.Invoke();
            Status = StateStatus.Active;
            var run = _entering = new TaskCompletionSource<bool>();
            Entered?.Invoke();
            var after = EnterAfter;
            EnterAfter = null;
            FinishEnter(after == null ? EnterAction.RunToEndAsync() : after.ContinueWith(_ => EnterAction.RunToEndAsync()).Unwrap(), run);
        }
        /// <summary>The task of the transition that enters the state, still running (a worker's): the state's enter action
        /// (and the events posted meanwhile) wait for it, as the engine enters the target once the transition is done.</summary>
        internal Task EnterAfter;
        private TaskCompletionSource<bool> _entering;
        /// <summary>Whether the enter action still runs (a task action runs until its task is done): the state takes
        /// the events posted meanwhile once it is done.</summary>
        public bool IsEnterActionRunning => _entering != null;
        private async void FinishEnter(Task action, TaskCompletionSource<bool> run)
        {
            try { await action; }
            catch (Exception e) { Console.Error.WriteLine($"{this}: enter action failed: {e}"); }
            if (_entering != run) return;
            _entering = null;
            EnterActionDone?.Invoke();
            Parent?.PostHeld();
        }
        public virtual void Exit()
        {
            _entering = null;
            Status = StateStatus.Exiting;
            ExitAction?.RunToEnd();
            Status = StateStatus.Exited;
            Exited?.Invoke();
        }
        internal void OnEventPosted(Event e) => EventPosted?.Invoke(e);
        /// <summary>The state of the id under this one (a simple state: itself when its id is the one asked).</summary>
        public AbstractState FindStateById(string id) => this is ExclusiveState e ? e.FindStateById(id) : Id == id ? this : null;
        public override string ToString() => GetType().Name + "(" + Id + ")";
    }

    public class BaseState : AbstractState
    {
        public BaseState() { }
        public BaseState(StateType type) : base(type) { }
        public BaseState(string id) { Id = id; }
        public void SendEvent(string eventName) => Parent?.SendEvent(eventName);
        public void SendEvent(Event e) => Parent?.SendEvent(e);
    }

    /// <summary>A move from one state to another on an event, when its test passes.</summary>
    public abstract class AbstractTransition
    {
        protected AbstractTransition() { }
        protected AbstractTransition(AbstractState source, AbstractState target) { Source = source; Target = target; }
        public AbstractState Source { get; set; }
        public AbstractState Target { get; set; }
        public bool Enabled { get; set; } = true;
        public event Action Fired;
        /// <summary>Raised with the event that fired the transition.</summary>
        public event Action<Event> Triggered;
        /// <summary>Raised when the transition's animation has ended.</summary>
        public event Action Finished;
        /// <summary>The animation played when the transition fires (made when it fires).</summary>
        public Func<AbstractIntervalAction> LazyAnimation { get; private set; }
        public void SetLazyAnimation(Func<AbstractIntervalAction> animation) => LazyAnimation = animation;
        /// <summary>Whether this transition takes the event.</summary>
        public abstract bool Test(Event e);
        public virtual void OnFire(Event e)
        {
            Triggered?.Invoke(e);
            var animation = LazyAnimation?.Invoke();
            animation?.RunToEnd();
            if (animation is LazyTaskAction { Task.IsCompleted: false } task && Target != null) Target.EnterAfter = task.Task;
            Fired?.Invoke();
            Finished?.Invoke();
        }
    }

    public class Transition : AbstractTransition
    {
        public Transition(AbstractState source, AbstractState target, string eventName) : base(source, target) { EventName = eventName; }
        public string EventName { get; }
        public Func<bool> Condition { get; set; }
        public override bool Test(Event e) => e is ParamEvent<string> p && p.Param == EventName && (Condition?.Invoke() ?? true);
    }

    /// <summary>A state holding child states of which one is active.</summary>
    public class ExclusiveState : BaseState
    {
        private readonly List<AbstractState> _states = new List<AbstractState>();
        private readonly List<AbstractTransition> _transitions = new List<AbstractTransition>();
        public ExclusiveState() { }
        public ExclusiveState(StateType type) : base(type) { }
        public ExclusiveState(ExclusiveState parent) { parent?.AddState(this); }
        public IReadOnlyList<AbstractState> States => _states;
        public IReadOnlyList<AbstractState> Children => _states;
        public IReadOnlyList<AbstractTransition> Transitions => _transitions;
        public AbstractState ActiveState { get; private set; }
        public string CurrentStateId => ActiveState?.Id;
        public bool IsPaused { get; private set; }
        public event Action<AbstractState> StateChanged;

        public T AddState<T>(T state) where T : AbstractState
        {
            state.Parent?._states.Remove(state);
            state.Parent = this;
            _states.Add(state);
            if (ActiveState == null && state.Type == StateType.Initial) ActiveState = state;
            return state;
        }
        public T AddTransition<T>(T transition) where T : AbstractTransition { _transitions.Add(transition); return transition; }
        public Transition AddTransition(AbstractState source, AbstractState target, string eventName) => AddTransition(new Transition(source, target, eventName));
        public bool RemoveTransition(AbstractTransition transition) => _transitions.Remove(transition);

        public T GetState<T>(string id) where T : AbstractState => AllStates().OfType<T>().FirstOrDefault(s => s.Id == id);
        public T GetTransition<T>() where T : AbstractTransition => AllTransitions().OfType<T>().FirstOrDefault();
        public new AbstractState FindStateById(string id)
        {
            var state = AllStates().FirstOrDefault(s => s.Id == id);
            return state ?? AddState(new BaseState(id));
        }
        public T FindStateById<T>(string id) where T : AbstractState => AllStates().OfType<T>().FirstOrDefault(s => s.Id == id) ?? FindStateById(id) as T;
        public IEnumerable<AbstractState> FindAllStatesById(string id) => AllStates().Where(s => s.Id == id);
        public IEnumerable<T> FindAllStatesById<T>(string id) where T : AbstractState => FindAllStatesById(id).OfType<T>();
        public IEnumerable<AbstractState> AllStates() => _states.SelectMany(s => new[] { s }.Concat(s is ExclusiveState e ? e.AllStates() : Enumerable.Empty<AbstractState>()));
        private IEnumerable<AbstractTransition> AllTransitions() => _transitions.Concat(_states.OfType<ExclusiveState>().SelectMany(s => s.AllTransitions()));
        public override IList<AbstractState> GetActiveStates()
        {
            var states = new List<AbstractState>();
            for (var s = ActiveState; s != null; s = (s as ExclusiveState)?.ActiveState) states.Add(s);
            return states;
        }
        public IEnumerable<AbstractState> ActiveStates => GetActiveStates();
        public bool IsInState(string id) => GetActiveStates().Any(s => s.Id == id);

        public new void SendEvent(string eventName) => SendEvent((Event)new ParamEvent<string>(eventName));
        public new void SendEvent(Event e) => Post(e);
        /// <summary>Sends the event, then calls back (the stand-in's states are entered at once).</summary>
        public void SendEvent(string eventName, Action done) { SendEvent(eventName); done?.Invoke(); }
        /// <summary>Sends the parameter as a named event; an event (which C# gives to this overload when its type is a derived one) is sent as it is.</summary>
        public void SendEvent<T>(T param) => SendEvent(param as Event ?? new ParamEvent<T>(param));
        public void PostEvent(string eventName) => SendEvent(eventName);
        public void PostEvent(Event e) => SendEvent(e);

        /// <summary>Takes an event: the innermost active state's matching transition fires; a named event with no
        /// transition moves to the state of that name.</summary>
        protected virtual bool Post(Event e) => Post(e, true);

        // An event that would leave the active state while its enter action runs waits until that is done; one posted while
        // the active state is left (by its exit handlers) waits until the next state is entered.
        private bool Post(Event e, bool posted)
        {
            // Events come from any thread: each is taken whole before the next, under the top machine's lock (re-entrant,
            // one for the machine and the machines nested in it), which a caller may hold too to read the state and post at once.
            lock (Root) return PostLocked(e, posted);
        }
        private bool PostLocked(Event e, bool posted)
        {
            if (posted)
            {
                OnEventPosted(e);
                ActiveState?.OnEventPosted(e);
            }
            if (IsPaused) return false;
            if (ActiveState?.Status >= StateStatus.Exiting) { _held.Add(e); return true; }
            if (ActiveState is ExclusiveState inner && inner.Post(e)) return true;
            var t = _transitions.FirstOrDefault(x => x.Enabled && (x.Source == null || x.Source == ActiveState) && x.Test(e));
            var named = t == null && e is ParamEvent<string> p && (Parent == null || _states.Any(s => s.Id == p.Param));
            if ((t != null || named) && ActiveState != null && ActiveState.IsEnterActionRunning) { _held.Add(e); return true; }
            if (t != null) { ChangeState(t.Target, () => t.OnFire(e)); return true; }
            if (named)
            {
                var name = ((ParamEvent<string>)e).Param;
                ChangeState(_states.FirstOrDefault(s => s.Id == name) ?? AddState(new BaseState(name)), null);
                return true;
            }
            return false;
        }

        private readonly List<Event> _held = new List<Event>();
        /// <summary>Posts the events held while the active state's enter action ran.</summary>
        internal void PostHeld()
        {
            lock (Root)
            while (_held.Count > 0 && !(ActiveState?.IsEnterActionRunning ?? false))
            {
                var e = _held[0];
                _held.RemoveAt(0);
                Post(e, false);
            }
        }

        public void ChangeState(AbstractState target, Action onFire = null)
        {
            ActiveState?.Exit();
            onFire?.Invoke();
            ActiveState = target;
            target?.Enter();
            StateChanged?.Invoke(target);
        }

        public override void Enter()
        {
            base.Enter();
            var initial = _states.FirstOrDefault(s => s.Type == StateType.Initial) ?? _states.FirstOrDefault();
            if (ActiveState == null && initial != null) ChangeState(initial);
        }
        public override void Exit() { ActiveState?.Exit(); ActiveState = null; base.Exit(); }
        public void Start() => Enter();
        public void Stop() => Exit();
        public void Restart() { Exit(); Enter(); }
        public void Pause() => IsPaused = true;
        public void Resume() => IsPaused = false;
    }

    /// <summary>The state machine of a scene node: its events set the node's state.</summary>
    public class StateMachine : ExclusiveState
    {
        public StateMachine() { }
        public StateMachine(object owner) { Owner = owner; }
        public object Owner { get; }
    }

    public static class BaseStateExtension
    {
        /// <summary>Sends an event to the state machine the state is in.</summary>
        public static void SendEvent(this AbstractState state, string eventName) => state.Parent?.SendEvent(eventName);
        public static bool IsActiveState(this AbstractState state) => state.IsActive;
    }
}
