/*
 * Drives a flying-star particle effect and its sound from code by sending named events to state
 * machines inside a loaded scene object. OnInitialize stores the scene root as a ContainerNode,
 * and InitializeComponents resolves the named child nodes into fields. After that, callers either
 * use FlyAsync, which posts a lowercased event to the root and then waits a fixed period, or call
 * the one-line wrappers, each of which sends a fixed event string to the particle_1 or FX_sound
 * node. The node fields are shared state filled once during initialization, and every public
 * method dereferences one of them, so none of those methods can run before initialization has
 * completed. The nested States class repeats the same event strings as named constants.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot383.FreeSpins.Sticky
{
    /// <summary>
    /// Binds this control to the scene object file named here, with AsyncStates.None as the
    /// attribute's second argument. The lookups in InitializeComponents assume that file contains
    /// every id they search for.
    /// </summary>
    [SceneResource("game383/slot/features/flying_particle.object", AsyncStates.None)]
    public class Slot383FlyingParticleUiControl : UiControl
    {
        /// <summary>
        /// The root scene object seen as a ContainerNode. It is set in OnInitialize and read only
        /// by FlyAsync, the one member that posts to the root rather than to a child node.
        /// </summary>
        private ContainerNode _node;

        /// <summary>
        /// The child control whose state machine receives the default, flight and repeat events
        /// from the Particle1_ methods. It is also the parent searched for root and for both star
        /// collections.
        /// </summary>
        protected ControlNode _particle_1;
        /// <summary>
        /// A separate control whose state machine is sent only the play and stop events.
        /// </summary>
        protected ControlNode _fX_sound;
        protected ContainerNode _root;
        /// <summary>
        /// Holds every TexturedMeshNode with id star_01 that FindAllById finds under particle_1. It
        /// may therefore hold several nodes, or none, rather than exactly one.
        /// </summary>
        protected System.Collections.Generic.IReadOnlyCollection<TexturedMeshNode> _particle_1star_01;
        protected System.Collections.Generic.IReadOnlyCollection<TexturedMeshNode> _particle_1star_02;
        /// <summary>
        /// transform and particles_flight form a chain: root contains transform, which contains
        /// particles_flight, which is the parent searched for all 45 position-and-scale containers.
        /// </summary>
        protected ContainerNode _transform;
        protected ContainerNode _particles_flight;
        /// <summary>
        /// Position-and-scale containers numbered 1 to 45, each a direct lookup under
        /// particles_flight. They are protected, so derived classes can reach them by field rather
        /// than repeating the id search.
        /// </summary>
        protected ContainerNode _pos_and_scale_star_1;
        protected ContainerNode _pos_and_scale_star_2;
        protected ContainerNode _pos_and_scale_star_3;
        protected ContainerNode _pos_and_scale_star_4;
        protected ContainerNode _pos_and_scale_star_5;
        protected ContainerNode _pos_and_scale_star_6;
        protected ContainerNode _pos_and_scale_star_7;
        protected ContainerNode _pos_and_scale_star_8;
        protected ContainerNode _pos_and_scale_star_9;
        protected ContainerNode _pos_and_scale_star_10;
        protected ContainerNode _pos_and_scale_star_11;
        protected ContainerNode _pos_and_scale_star_12;
        protected ContainerNode _pos_and_scale_star_13;
        protected ContainerNode _pos_and_scale_star_14;
        protected ContainerNode _pos_and_scale_star_15;
        protected ContainerNode _pos_and_scale_star_16;
        protected ContainerNode _pos_and_scale_star_17;
        protected ContainerNode _pos_and_scale_star_18;
        protected ContainerNode _pos_and_scale_star_19;
        protected ContainerNode _pos_and_scale_star_20;
        protected ContainerNode _pos_and_scale_star_21;
        protected ContainerNode _pos_and_scale_star_22;
        protected ContainerNode _pos_and_scale_star_23;
        protected ContainerNode _pos_and_scale_star_24;
        protected ContainerNode _pos_and_scale_star_25;
        protected ContainerNode _pos_and_scale_star_26;
        protected ContainerNode _pos_and_scale_star_27;
        protected ContainerNode _pos_and_scale_star_28;
        protected ContainerNode _pos_and_scale_star_29;
        protected ContainerNode _pos_and_scale_star_30;
        protected ContainerNode _pos_and_scale_star_31;
        protected ContainerNode _pos_and_scale_star_32;
        protected ContainerNode _pos_and_scale_star_33;
        protected ContainerNode _pos_and_scale_star_34;
        protected ContainerNode _pos_and_scale_star_35;
        protected ContainerNode _pos_and_scale_star_36;
        protected ContainerNode _pos_and_scale_star_37;
        protected ContainerNode _pos_and_scale_star_38;
        protected ContainerNode _pos_and_scale_star_39;
        protected ContainerNode _pos_and_scale_star_40;
        protected ContainerNode _pos_and_scale_star_41;
        protected ContainerNode _pos_and_scale_star_42;
        protected ContainerNode _pos_and_scale_star_43;
        protected ContainerNode _pos_and_scale_star_44;
        protected ContainerNode _pos_and_scale_star_45;
        /// <summary>
        /// Animation containers numbered 1 to 45. anim_star_N is looked up inside
        /// pos_and_scale_star_N, not under particles_flight, so each one depends on its matching
        /// position container having been found first.
        /// </summary>
        protected ContainerNode _anim_star_1;
        protected ContainerNode _anim_star_2;
        protected ContainerNode _anim_star_3;
        protected ContainerNode _anim_star_4;
        protected ContainerNode _anim_star_5;
        protected ContainerNode _anim_star_6;
        protected ContainerNode _anim_star_7;
        protected ContainerNode _anim_star_8;
        protected ContainerNode _anim_star_9;
        protected ContainerNode _anim_star_10;
        protected ContainerNode _anim_star_11;
        protected ContainerNode _anim_star_12;
        protected ContainerNode _anim_star_13;
        protected ContainerNode _anim_star_14;
        protected ContainerNode _anim_star_15;
        protected ContainerNode _anim_star_16;
        protected ContainerNode _anim_star_17;
        protected ContainerNode _anim_star_18;
        protected ContainerNode _anim_star_19;
        protected ContainerNode _anim_star_20;
        protected ContainerNode _anim_star_21;
        protected ContainerNode _anim_star_22;
        protected ContainerNode _anim_star_23;
        protected ContainerNode _anim_star_24;
        protected ContainerNode _anim_star_25;
        protected ContainerNode _anim_star_26;
        protected ContainerNode _anim_star_27;
        protected ContainerNode _anim_star_28;
        protected ContainerNode _anim_star_29;
        protected ContainerNode _anim_star_30;
        protected ContainerNode _anim_star_31;
        protected ContainerNode _anim_star_32;
        protected ContainerNode _anim_star_33;
        protected ContainerNode _anim_star_34;
        protected ContainerNode _anim_star_35;
        protected ContainerNode _anim_star_36;
        protected ContainerNode _anim_star_37;
        protected ContainerNode _anim_star_38;
        protected ContainerNode _anim_star_39;
        protected ContainerNode _anim_star_40;
        protected ContainerNode _anim_star_41;
        protected ContainerNode _anim_star_42;
        protected ContainerNode _anim_star_43;
        protected ContainerNode _anim_star_44;
        protected ContainerNode _anim_star_45;

        /// <summary>
        /// Passes the root node straight to UiControl. The constructor does no node lookups; those
        /// happen in the initialization overrides below.
        /// </summary>
        public Slot383FlyingParticleUiControl(AbstractNode rootNode) : base(rootNode) { }

        /// <summary>
        /// Calls the base first and then casts _sceneObject. The explicit cast throws
        /// InvalidCastException if the object is some other node type, so a mismatched scene file
        /// fails here rather than later. A null _sceneObject would pass the cast as null and only
        /// fail when FlyAsync dereferences _node.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _node = (ContainerNode)_sceneObject;
        }

        /// <summary>
        /// Unlike the wrappers below, this posts to the root node instead of a named child and
        /// hands back a task, so the caller can wait a fixed time after triggering the event.
        /// </summary>
        public Task FlyAsync( string position, CancellationToken token )
        {
            // ToLower applies the current culture's casing rules, so "Flight_3" becomes
            // "flight_3", the same text as States.Flight3. A null position throws
            // NullReferenceException here, before anything is posted.
            string lower = position.ToLower();
            // No check is made that the name is a known event, so any string is posted exactly as
            // lowercased.
            _node.PostStateMachineEvent( lower );
            // The returned task covers a fixed 500 wait passed to GameTimer.Wait with FramePulse,
            // not the length of whatever the event starts. The same token goes both to the wait
            // and to TaskHelpers.WithCancellation.
            return Slots.Common.Helpers.TaskHelpers.WithCancellation( GameTimer.Wait( 500, FramePulse, token ), token );
        }

        /// <summary>
        /// These wrappers address the particle_1 child directly with SendEvent, use exact lowercase
        /// literals and return nothing to wait on. Each literal equals the matching States
        /// constant, so the two must be renamed together.
        /// </summary>
        public void Particle1_Default() { _particle_1.StateMachine.SendEvent( "default" ); }

        /// <summary>
        /// Fifteen numbered flight events follow, declared as 1, then 10 to 15, then 2 to 9. The
        /// number in each method name is the number in the event string it sends.
        /// </summary>
        public void Particle1_Flight1() { _particle_1.StateMachine.SendEvent( "flight_1" ); }

        public void Particle1_Flight10() { _particle_1.StateMachine.SendEvent( "flight_10" ); }

        public void Particle1_Flight11() { _particle_1.StateMachine.SendEvent( "flight_11" ); }

        public void Particle1_Flight12() { _particle_1.StateMachine.SendEvent( "flight_12" ); }

        public void Particle1_Flight13() { _particle_1.StateMachine.SendEvent( "flight_13" ); }

        public void Particle1_Flight14() { _particle_1.StateMachine.SendEvent( "flight_14" ); }

        public void Particle1_Flight15() { _particle_1.StateMachine.SendEvent( "flight_15" ); }

        public void Particle1_Flight2() { _particle_1.StateMachine.SendEvent( "flight_2" ); }

        public void Particle1_Flight3() { _particle_1.StateMachine.SendEvent( "flight_3" ); }

        public void Particle1_Flight4() { _particle_1.StateMachine.SendEvent( "flight_4" ); }

        public void Particle1_Flight5() { _particle_1.StateMachine.SendEvent( "flight_5" ); }

        public void Particle1_Flight6() { _particle_1.StateMachine.SendEvent( "flight_6" ); }

        public void Particle1_Flight7() { _particle_1.StateMachine.SendEvent( "flight_7" ); }

        public void Particle1_Flight8() { _particle_1.StateMachine.SendEvent( "flight_8" ); }

        public void Particle1_Flight9() { _particle_1.StateMachine.SendEvent( "flight_9" ); }

        /// <summary>
        /// Each Repeat wrapper sends its flight string with _repeat appended, a different event
        /// from the plain one. For example, Particle1_Flight7Repeat sends flight_7_repeat, not
        /// flight_7.
        /// </summary>
        public void Particle1_Flight1Repeat() { _particle_1.StateMachine.SendEvent( "flight_1_repeat" ); }

        public void Particle1_Flight10Repeat() { _particle_1.StateMachine.SendEvent( "flight_10_repeat" ); }

        public void Particle1_Flight11Repeat() { _particle_1.StateMachine.SendEvent( "flight_11_repeat" ); }

        public void Particle1_Flight12Repeat() { _particle_1.StateMachine.SendEvent( "flight_12_repeat" ); }

        public void Particle1_Flight13Repeat() { _particle_1.StateMachine.SendEvent( "flight_13_repeat" ); }

        public void Particle1_Flight14Repeat() { _particle_1.StateMachine.SendEvent( "flight_14_repeat" ); }

        public void Particle1_Flight15Repeat() { _particle_1.StateMachine.SendEvent( "flight_15_repeat" ); }

        public void Particle1_Flight2Repeat() { _particle_1.StateMachine.SendEvent( "flight_2_repeat" ); }

        public void Particle1_Flight3Repeat() { _particle_1.StateMachine.SendEvent( "flight_3_repeat" ); }

        public void Particle1_Flight4Repeat() { _particle_1.StateMachine.SendEvent( "flight_4_repeat" ); }

        public void Particle1_Flight5Repeat() { _particle_1.StateMachine.SendEvent( "flight_5_repeat" ); }

        public void Particle1_Flight6Repeat() { _particle_1.StateMachine.SendEvent( "flight_6_repeat" ); }

        public void Particle1_Flight7Repeat() { _particle_1.StateMachine.SendEvent( "flight_7_repeat" ); }

        public void Particle1_Flight8Repeat() { _particle_1.StateMachine.SendEvent( "flight_8_repeat" ); }

        public void Particle1_Flight9Repeat() { _particle_1.StateMachine.SendEvent( "flight_9_repeat" ); }

        /// <summary>
        /// These two target the FX_sound node's state machine rather than particle_1's, so sound is
        /// switched by its own pair of calls, separate from the flight events.
        /// </summary>
        public void FXSound_Stop() { _fX_sound.StateMachine.SendEvent( "stop" ); }

        public void FXSound_Play() { _fX_sound.StateMachine.SendEvent( "play" ); }

        /// <summary>
        /// Fills every node field by id from the loaded scene object, then calls the base
        /// implementation. The fields are therefore all assigned before base.InitializeComponents
        /// runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            	// particle_1 and FX_sound are the only lookups made on _sceneObject itself. Every
            	// other search runs under a node found earlier, so these two must come first.
            	_particle_1 = _sceneObject.FindById<ControlNode>("particle_1");
  _fX_sound = _sceneObject.FindById<ControlNode>("FX_sound");
  // Each parent field must already be assigned when its child lookup runs: root comes from
  // particle_1, transform from root, and particles_flight from transform. Moving a line above its
  // parent's assignment would call FindById on a null field and throw NullReferenceException.
  _root = _particle_1.FindById<ContainerNode>("root");
  // FindAllById fills a collection instead of a single node, so each star id may match several
  // meshes anywhere under particle_1.
  _particle_1star_01 = _particle_1.FindAllById<TexturedMeshNode>("star_01");
  _particle_1star_02 = _particle_1.FindAllById<TexturedMeshNode>("star_02");
  _transform = _root.FindById<ContainerNode>("transform");
  _particles_flight = _transform.FindById<ContainerNode>("particles_flight");
  // All 45 position containers are searched under particles_flight, so this block must stay after
  // the particles_flight assignment.
  _pos_and_scale_star_1 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_1");
  _pos_and_scale_star_2 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_2");
  _pos_and_scale_star_3 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_3");
  _pos_and_scale_star_4 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_4");
  _pos_and_scale_star_5 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_5");
  _pos_and_scale_star_6 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_6");
  _pos_and_scale_star_7 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_7");
  _pos_and_scale_star_8 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_8");
  _pos_and_scale_star_9 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_9");
  _pos_and_scale_star_10 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_10");
  _pos_and_scale_star_11 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_11");
  _pos_and_scale_star_12 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_12");
  _pos_and_scale_star_13 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_13");
  _pos_and_scale_star_14 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_14");
  _pos_and_scale_star_15 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_15");
  _pos_and_scale_star_16 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_16");
  _pos_and_scale_star_17 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_17");
  _pos_and_scale_star_18 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_18");
  _pos_and_scale_star_19 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_19");
  _pos_and_scale_star_20 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_20");
  _pos_and_scale_star_21 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_21");
  _pos_and_scale_star_22 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_22");
  _pos_and_scale_star_23 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_23");
  _pos_and_scale_star_24 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_24");
  _pos_and_scale_star_25 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_25");
  _pos_and_scale_star_26 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_26");
  _pos_and_scale_star_27 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_27");
  _pos_and_scale_star_28 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_28");
  _pos_and_scale_star_29 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_29");
  _pos_and_scale_star_30 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_30");
  _pos_and_scale_star_31 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_31");
  _pos_and_scale_star_32 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_32");
  _pos_and_scale_star_33 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_33");
  _pos_and_scale_star_34 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_34");
  _pos_and_scale_star_35 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_35");
  _pos_and_scale_star_36 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_36");
  _pos_and_scale_star_37 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_37");
  _pos_and_scale_star_38 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_38");
  _pos_and_scale_star_39 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_39");
  _pos_and_scale_star_40 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_40");
  _pos_and_scale_star_41 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_41");
  _pos_and_scale_star_42 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_42");
  _pos_and_scale_star_43 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_43");
  _pos_and_scale_star_44 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_44");
  _pos_and_scale_star_45 = _particles_flight.FindById<ContainerNode>("pos_and_scale_star_45");
  // Each anim_star_N lookup runs on pos_and_scale_star_N, so this block has to follow the position
  // block. For example, anim_star_12 is searched only inside pos_and_scale_star_12, not across all
  // of particles_flight.
  _anim_star_1 = _pos_and_scale_star_1.FindById<ContainerNode>("anim_star_1");
  _anim_star_2 = _pos_and_scale_star_2.FindById<ContainerNode>("anim_star_2");
  _anim_star_3 = _pos_and_scale_star_3.FindById<ContainerNode>("anim_star_3");
  _anim_star_4 = _pos_and_scale_star_4.FindById<ContainerNode>("anim_star_4");
  _anim_star_5 = _pos_and_scale_star_5.FindById<ContainerNode>("anim_star_5");
  _anim_star_6 = _pos_and_scale_star_6.FindById<ContainerNode>("anim_star_6");
  _anim_star_7 = _pos_and_scale_star_7.FindById<ContainerNode>("anim_star_7");
  _anim_star_8 = _pos_and_scale_star_8.FindById<ContainerNode>("anim_star_8");
  _anim_star_9 = _pos_and_scale_star_9.FindById<ContainerNode>("anim_star_9");
  _anim_star_10 = _pos_and_scale_star_10.FindById<ContainerNode>("anim_star_10");
  _anim_star_11 = _pos_and_scale_star_11.FindById<ContainerNode>("anim_star_11");
  _anim_star_12 = _pos_and_scale_star_12.FindById<ContainerNode>("anim_star_12");
  _anim_star_13 = _pos_and_scale_star_13.FindById<ContainerNode>("anim_star_13");
  _anim_star_14 = _pos_and_scale_star_14.FindById<ContainerNode>("anim_star_14");
  _anim_star_15 = _pos_and_scale_star_15.FindById<ContainerNode>("anim_star_15");
  _anim_star_16 = _pos_and_scale_star_16.FindById<ContainerNode>("anim_star_16");
  _anim_star_17 = _pos_and_scale_star_17.FindById<ContainerNode>("anim_star_17");
  _anim_star_18 = _pos_and_scale_star_18.FindById<ContainerNode>("anim_star_18");
  _anim_star_19 = _pos_and_scale_star_19.FindById<ContainerNode>("anim_star_19");
  _anim_star_20 = _pos_and_scale_star_20.FindById<ContainerNode>("anim_star_20");
  _anim_star_21 = _pos_and_scale_star_21.FindById<ContainerNode>("anim_star_21");
  _anim_star_22 = _pos_and_scale_star_22.FindById<ContainerNode>("anim_star_22");
  _anim_star_23 = _pos_and_scale_star_23.FindById<ContainerNode>("anim_star_23");
  _anim_star_24 = _pos_and_scale_star_24.FindById<ContainerNode>("anim_star_24");
  _anim_star_25 = _pos_and_scale_star_25.FindById<ContainerNode>("anim_star_25");
  _anim_star_26 = _pos_and_scale_star_26.FindById<ContainerNode>("anim_star_26");
  _anim_star_27 = _pos_and_scale_star_27.FindById<ContainerNode>("anim_star_27");
  _anim_star_28 = _pos_and_scale_star_28.FindById<ContainerNode>("anim_star_28");
  _anim_star_29 = _pos_and_scale_star_29.FindById<ContainerNode>("anim_star_29");
  _anim_star_30 = _pos_and_scale_star_30.FindById<ContainerNode>("anim_star_30");
  _anim_star_31 = _pos_and_scale_star_31.FindById<ContainerNode>("anim_star_31");
  _anim_star_32 = _pos_and_scale_star_32.FindById<ContainerNode>("anim_star_32");
  _anim_star_33 = _pos_and_scale_star_33.FindById<ContainerNode>("anim_star_33");
  _anim_star_34 = _pos_and_scale_star_34.FindById<ContainerNode>("anim_star_34");
  _anim_star_35 = _pos_and_scale_star_35.FindById<ContainerNode>("anim_star_35");
  _anim_star_36 = _pos_and_scale_star_36.FindById<ContainerNode>("anim_star_36");
  _anim_star_37 = _pos_and_scale_star_37.FindById<ContainerNode>("anim_star_37");
  _anim_star_38 = _pos_and_scale_star_38.FindById<ContainerNode>("anim_star_38");
  _anim_star_39 = _pos_and_scale_star_39.FindById<ContainerNode>("anim_star_39");
  _anim_star_40 = _pos_and_scale_star_40.FindById<ContainerNode>("anim_star_40");
  _anim_star_41 = _pos_and_scale_star_41.FindById<ContainerNode>("anim_star_41");
  _anim_star_42 = _pos_and_scale_star_42.FindById<ContainerNode>("anim_star_42");
  _anim_star_43 = _pos_and_scale_star_43.FindById<ContainerNode>("anim_star_43");
  _anim_star_44 = _pos_and_scale_star_44.FindById<ContainerNode>("anim_star_44");
  _anim_star_45 = _pos_and_scale_star_45.FindById<ContainerNode>("anim_star_45");

            // Runs once every lookup above has finished; nothing in this override follows it.
            base.InitializeComponents();
        }
  
        /// <summary>
        /// Names the event strings as constants. default, the 15 flight events and their 15 repeat
        /// forms belong to particle_1's state machine, while stop and play belong to FX_sound. The
        /// wrapper methods spell the same strings as literals, so renaming an event means changing
        /// both the literal and the constant.
        /// </summary>
        public static class States
        {
            /// <summary>
            /// Every constant is lowercase, which is the form FlyAsync produces from its argument.
            /// Passing Flight12 ("flight_12") to FlyAsync therefore posts it unchanged.
            /// </summary>
            public const string Default = "default";
            public const string Flight1 = "flight_1";
            public const string Flight10 = "flight_10";
            public const string Flight11 = "flight_11";
            public const string Flight12 = "flight_12";
            public const string Flight13 = "flight_13";
            public const string Flight14 = "flight_14";
            public const string Flight15 = "flight_15";
            public const string Flight2 = "flight_2";
            public const string Flight3 = "flight_3";
            public const string Flight4 = "flight_4";
            public const string Flight5 = "flight_5";
            public const string Flight6 = "flight_6";
            public const string Flight7 = "flight_7";
            public const string Flight8 = "flight_8";
            public const string Flight9 = "flight_9";
            public const string Flight1Repeat = "flight_1_repeat";
            public const string Flight10Repeat = "flight_10_repeat";
            public const string Flight11Repeat = "flight_11_repeat";
            public const string Flight12Repeat = "flight_12_repeat";
            public const string Flight13Repeat = "flight_13_repeat";
            public const string Flight14Repeat = "flight_14_repeat";
            public const string Flight15Repeat = "flight_15_repeat";
            public const string Flight2Repeat = "flight_2_repeat";
            public const string Flight3Repeat = "flight_3_repeat";
            public const string Flight4Repeat = "flight_4_repeat";
            public const string Flight5Repeat = "flight_5_repeat";
            public const string Flight6Repeat = "flight_6_repeat";
            public const string Flight7Repeat = "flight_7_repeat";
            public const string Flight8Repeat = "flight_8_repeat";
            public const string Flight9Repeat = "flight_9_repeat";
            /// <summary>
            /// Stop and Play are the only constants used with FX_sound. No method here sends them
            /// to particle_1 or to the root.
            /// </summary>
            public const string Stop = "stop";
            public const string Play = "play";
        }
    }
}
