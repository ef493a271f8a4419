/*
 * Handles the Zeus icons (ids 2 and 14) of Slot109 after each spin. Run, invoked with an awaiter,
 * scans the view reels into MovingData entries: fully covered positions become locked, and partly
 * covered ones get a direction and an entity to pull in. Locked Zeus become sticky wild entities
 * during free spins, while moving ones restart their reel with a nudging animation and a lightning
 * effect; three entries can trigger the big video. Slot109IconMovingComponent drives later steps
 * through its StartSticky and StopLighting events. _zeusMovingData persists between spins, is
 * rebuilt from restored indices when the slot starts, and its stickies are cleared when free spins
 * end.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Ease.Sine;
using Monosyne.Actions.Ease.Quad;
using Monosyne.Actions.Instant;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Index = Monosyne.Entities.Index;
using Monosyne.Scene.Common;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.DataSources;
using ReelsEngine.ReelsSceneObjects;
using ReelsEngine.Components;
using Monosyne.Ext;
using Monosyne.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Graphics.Primitives.Meshes;
using Monosyne.Actions.Interval.Wrappers;
using Monosyne.Poolable.MeasureMemory;
using Debug = XLog.Debug;
using Monosyne.Core;
using Monosyne.Components;
using Monosyne.Poolable;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.SlotGame;
using Monosyne.Graphics.V3;
using Monosyne.Graphics;
using Monosyne.Scene.V3.CommonNodes;
using Monosyne.Core.Resource;
using Slots.Common;
using Monosyne.Scene.V3.Proto;
using TelmeRia.Slot.Slot.Slot109.Response;
using System.Diagnostics;
using Monosyne.Scene.V3.Iso;
using Monosyne.UI;
using GameObject = Monosyne.Scene.V3.Iso.GameObject;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot109 {
    class Slot109TightenComponent : SlotComponent, IRunnerComponent {
        /// <summary>
        /// Reel speed used for nudges; StartMovingProcess copies it and flips the sign for negative
        /// directions.
        /// </summary>
        private readonly Vector2D _velocity = new Vector2D(0, 360);
        private const string ZeusAppearSoundId = "light";

        /// <summary>
        /// Both Zeus ids, matching FreeSpinsZeusId and OrdinarySpinsZeusId of
        /// Slot109ResponseProcessor.
        /// </summary>
        private readonly List<int> _zeusIconIds = new List<int> {
            2, 14
        };

        private ISlotGame _graphicsSlotGame;
        /// <summary>
        /// Lightning nodes keyed by the number in their id, starting at 1; GetLightningAnimIndex
        /// picks the key.
        /// </summary>
        private readonly Dictionary<int, AbstractNode> _lightnings = new Dictionary<int, AbstractNode>();
        private Index _reelIndex;

        /// <summary>
        /// Survives between spins: FindZeusMovingData carries sticky entries forward during regular
        /// free spins, and RestoreZeusIcons adds to it.
        /// </summary>
        private List<MovingData> _zeusMovingData = new List<MovingData>();
        /// <summary>
        /// Awaiter of the current Run. Run adds a reference to it and releases it on its early
        /// exits; otherwise it is passed to the moving component. Unload releases whatever is still
        /// held.
        /// </summary>
        private Awaiter<bool> _animAwaiter;
        private Slot109IconMovingComponent _iconMovingComponent;
        private Slot109BigVideoComponent _bigVideoComponent;
        private Slot109SymbolEnumerator _iconEnumerator;
        private SoundPlayerNode _zeusAppearSound;

        /// <summary>
        /// Order matters here: the big video component must exist before BuildIconMovingComponent
        /// passes it to the moving component.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            _reelIndex = MachineEnvironment.ReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
            _iconEnumerator = MachineEnvironment.IconEnumerator as Slot109SymbolEnumerator;
            _zeusAppearSound = MachineEnvironment.SoundsScene.BfSearch<AbstractNode>(ZeusAppearSoundId).GetSound();

            InitLightnings();
            BuildStickyIconAnimation();
            BuildBigVideoComponent();
            BuildIconMovingComponent();
        }

        public override void Subscribe() {
            base.Subscribe();
            MachineEnvironment.SlotState.StopFreeSpins += OnEndFreeSpin;
        }

        public override void Load(SlotCommon.LoadContext context) {
            base.Load(context);

            _graphicsSlotGame = context.GraphicsSlotGame;
            // SlotStarted triggers RestoreZeusIcons; Unsubscribe detaches through this field,
            // which is set only here.
            _graphicsSlotGame.SlotStarted += OnSlotStarted;
        }

        public override void Unsubscribe() {
            if (_iconMovingComponent != null) {
                _iconMovingComponent.StartSticky -= StartStickyProcess;
                _iconMovingComponent.StopLighting -= StopLightingAnimation;
            }
            MachineEnvironment.SlotState.StopFreeSpins -= OnEndFreeSpin;
            _graphicsSlotGame.SlotStarted -= OnSlotStarted;
            base.Unsubscribe();
        }

        private void OnSlotStarted() {
            RestoreZeusIcons();
        }

        private void InitLightnings() {
            // Collects lightning_1, lightning_2 and so on, stopping at the first missing number,
            // so a gap in numbering hides all later nodes.
            var index = 1;
            while (true) {
                var lightning = MachineEnvironment.GameScene.FindById<AbstractNode>($"lightning_{index}");
                if (lightning == null) {
                    break;
                }
                _lightnings.Add(index, lightning);
                index++;
            }
        }

        private void BuildStickyIconAnimation() {
            // Icon 15's node gets its "repeated" action replaced by a RepeatInterval of its
            // "cycle" parallel action; StartStickyWilds later plays "repeated" on sticky entities.
            var icon = MachineEnvironment.ReelEngine.IconModel.Icon(15, true) as ControlNode;
            var cycle = icon.CollectParallelAction("cycle");
            icon.Actions.Remove("repeated");
            icon.Actions.Add("repeated", new RepeatInterval(cycle));
        }

        private void BuildBigVideoComponent() {
            _bigVideoComponent = new Slot109BigVideoComponent();
            _bigVideoComponent.Initialize(MachineEnvironment);
        }

        private void BuildIconMovingComponent() {
            _iconMovingComponent = new Slot109IconMovingComponent(MachineEnvironment, _bigVideoComponent);
            _iconMovingComponent.StartSticky += StartStickyProcess;
            _iconMovingComponent.StopLighting += StopLightingAnimation;
        }

        public override void Unload(SlotCommon.LoadContext context) {
            _animAwaiter?.Release();
            _animAwaiter = null;

            _zeusMovingData.Clear();
            _zeusAppearSound = null;
            _lightnings.Clear();
            _iconEnumerator = null;

            _iconMovingComponent?.Deinitialize();
            _bigVideoComponent?.Deinitialize();

            base.Unload(context);
        }

        /// <summary>
        /// Зевс - sticky иконка, так что в случае если он останется по возвращению в игру нас ждет несколько случаев
        /// Первый - ничего не делать если нету бесплатных спинов
        /// Второй - если у нас одновременно бесплатные и зевс с левого и правого боков - включить видео
        /// Третий - всех остальных зевсов залочить
        /// </summary>
        private void RestoreZeusIcons() {
            // Nothing is restored when the response carries no restored indices.
            if (SpinResult.restoredIconsIndexes == null) {
                return;
            }

            var reels = new List<int>();
            foreach (var restoredIconsIndex in SpinResult.restoredIconsIndexes) {
                // Each flat index is reduced to a reel: with 5 reels, indices 1, 6 and 3 give
                // reels 1, 1 and 3, so two entries are added.
                var reel = restoredIconsIndex % MachineEnvironment.ReelEngine.ReelConfig.ReelCount;

                if (!reels.Contains(reel)) {
                    reels.Add(reel);

                    // Restored Zeus are recorded as already locked and stopped, with no direction.
                    _zeusMovingData.Add(new MovingData {
                        Corrected = true,
                        Direction = 0,
                        IsAnimStopped = true,
                        Reel = reel
                    });
                }
            }

            // Exactly three distinct reels start the big video without awaiting it and mark every
            // entry sticky, which makes StartStickyProcess skip them later. Any other count locks
            // each reel separately.
            if (reels.Count == 3) {
                _bigVideoComponent.BuildAnimation();
                _bigVideoComponent.RunAnimationAsync();
                _zeusMovingData.ForEach(node => node.IsSticky = true);
            } else {
                foreach (var movingData in _zeusMovingData) {
                    StartStickyProcess(movingData);
                }
            }
        }

        private void OnEndFreeSpin(SpinResponse obj) {
            // Sticky entities and the big video are cleared first. Then each locked static reel
            // gets four 14 symbols on its win tapes, and its row-0 stopped entity is drawn with
            // super symbol 14's complex index.
            MachineEnvironment.ReelEngine.EntitiesEngine.RemoveAllStickyIconEntities();
            if (_bigVideoComponent.IsLoaded) {
                _bigVideoComponent.ResetAnimationAsync();
                _bigVideoComponent.DestroyAnimation();
            }

            foreach (var movingData in _zeusMovingData) {
                if (movingData.Corrected && movingData.Direction == 0) {
                    _iconEnumerator.SetWinTapes(movingData.Reel, Enumerable.Repeat(14, 4));
                    MachineEnvironment.ReelEngine.GetStopedEntity(movingData.Reel, 0)
                        .Set(MachineEnvironment.ReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex),
                            MachineEnvironment.SlotParams.SuperSymbols.Find(it => it.Index == 14).ComplexIndex);
                }
            }
        }

        /// <summary>
        /// Because this is async void, callers cannot await it; completion is signalled only
        /// through the awaiter.
        /// </summary>
        public async void Run(Awaiter<bool> awaiter) {
            _zeusMovingData = FindZeusMovingData(SpinResult.viewReels);

            // Returning here leaves the awaiter untouched, since no reference has been added yet.
            if (_zeusMovingData.Count == 0) {
                return;
            }

            // CheckBigZeusCondition is consulted only when exactly three entries exist.
            if (_zeusMovingData.Count == 3 && CheckBigZeusCondition()) {
                _bigVideoComponent.BuildAnimation(awaiter);
            }

            //подожжем все зевсы которые В СТАТИКЕ
            foreach (var node in _zeusMovingData) {
                if (node.Direction == 0) {
                    StartStickyProcess(node);
                }
            }

            // The reference added here is released by Run itself on both early returns below.
            _animAwaiter = awaiter;
            _animAwaiter.AddRef();
            //если все остальные зевсы залочены - значит выигрыш на этом леске идет, потому нет смысла запускать какие-либо ещё анимации
            if (_zeusMovingData.All(item => item.Corrected)) {
                // Sticky entities are removed before the video plays, and the awaiter is released
                // only after the awaited video finishes.
                if (_zeusMovingData.Count == 3 && !_bigVideoComponent.IsAnimating) {
                    MachineEnvironment.ReelEngine.EntitiesEngine.RemoveAllStickyIconEntities();
                    await _bigVideoComponent.RunAnimationAsync();
                }

                _animAwaiter.Release();
                return;
            }

            // When IsMovingItem accepts no entry, this spin's handling ends here.
            if (CalculateMovingItems() == 0) {
                _animAwaiter.Release();
                return;
            }

            // Run does not release the awaiter on this path; instead it is passed to
            // SubscribeSlotStopAction, and the subscriptions are made before any reel is restarted
            // below.
            _iconMovingComponent.SubscribeCorrectAction(_zeusMovingData, _iconEnumerator);
            _iconMovingComponent.SubscribeReelStopAction(_zeusMovingData);
            _iconMovingComponent.SubscribeSlotStopAction(_zeusMovingData, _animAwaiter);

            _iconMovingComponent.AddFading();
            // Stopping before playing makes the sound start over on each Run.
            _zeusAppearSound.Stop();
            _zeusAppearSound.Play();

            foreach (var movingData in _zeusMovingData) {
                if (movingData.IsMovingItem(MachineEnvironment.SlotState.IsRegularFreespins)) {
                    StartMovingProcess(movingData);
                }
            }
        }

        /// <summary>
        /// Counts the entries that IsMovingItem accepts for the current regular free-spin flag.
        /// </summary>
        private int CalculateMovingItems() {
            return _zeusMovingData.Count(item => item.IsMovingItem(MachineEnvironment.SlotState.IsRegularFreespins));
        }

        /// <summary>
        /// Метод определяющий, можно ли использовать большое видео
        /// Исключение - бесплатный спин, где все зевсы - стик, при этом встречаются на 1 рилле
        /// В остальных случаях нужно, чтобы видел рилл был не второй (левый/правый боки)
        /// А все остальные рилы залочены и большое видео встречается на них 1 раз
        /// </summary>
        private bool CheckBigZeusCondition() {
            // Example outside regular free spins: entries on reels 1, 2 and 3 with only reel 2
            // uncorrected pass, but an uncorrected reel 1 fails.
            if (MachineEnvironment.SlotState.IsRegularFreespins) {
                return true;
            }

            var valueFlag = true;
            foreach (var movingData in _zeusMovingData) {
                if (movingData.Reel != 2 && movingData.Corrected == false) {
                    valueFlag = false;
                    break;
                }
            }

            return valueFlag;
        }

        private void StartMovingProcess(MovingData data) {
            var velocity = new Vector2D(_velocity.X, _velocity.Y);
            // Example: Direction -1 turns (0, 360) into (0, -360).
            if (data.Direction < 0) {
                velocity *= -1;
            }

            StartLightingAnimation(data);

            MachineEnvironment.ReelEngine.StartAnimation(data.Entity, "nudging");
            // The lightning, the nudging animation on the Zeus entity and the reel restart are all
            // started in one call.
            MachineEnvironment.ReelEngine.Start(data.Reel, velocity, 30);
        }

        private void StartLightingAnimation(MovingData data) {
            var lightningIndex = GetLightningAnimIndex(data);

            _lightnings[lightningIndex].PostStateMachineEvent("default");
            _lightnings[lightningIndex].PostStateMachineEvent("anim");
        }

        private void StopLightingAnimation(MovingData data) {
            var lightningIndex = GetLightningAnimIndex(data);
            _lightnings[lightningIndex].PostStateMachineEvent("default");
        }

        private int GetLightningAnimIndex(MovingData data) {
            var lightningIndex = data.Reel;
            // Negative directions use a second set of lightning nodes: reel 2 with Direction -1
            // uses lightning_5, and with a positive direction lightning_2.
            if (data.Direction < 0) {
                lightningIndex = lightningIndex + 3;
            }

            return lightningIndex;
        }

        private void StartStickyProcess(MovingData data) {
            // In the bonus game a sticky is made only while the big video reports free-spin state;
            // elsewhere only during regular free spins. Entries that are already sticky are
            // skipped in both cases.
            if (MachineEnvironment.SlotState.State == SlotState.BonusGame) {
                if (!_bigVideoComponent.IsFreeSpinsState || data.IsSticky) {
                    return;
                }
            } else {
                //в регулярах/баяне мы не включаем все стики потому что это ломает игровую логику и ломает вызовы скриптов после слота  
                if (!MachineEnvironment.SlotState.IsRegularFreespins || data.IsSticky) {
                    return;
                }
            }

            // Creates a sticky wild with icon 15 at row 0 of the entry's reel.
            MachineEnvironment.ReelEngine.CreateStickyWildIconEntity(data.Reel, 0, 15);
            StartStickyWilds();
            // IsSticky is set after StartStickyWilds, so the entity just created on this reel
            // still counts as not sticky there and gets its "repeated" animation started.
            data.IsSticky = true;
        }

        //еще у нас есть стики дополнительные, поэтому ищем их и запускаем анимацию, но исключив тех зевсов,
        //которые не останавливаются
        private void StartStickyWilds() {
            foreach (var entity in MachineEnvironment.ReelEngine.EntitiesEngine.GetStickyEntities().Array) {
                var reel = entity.Get<int>(_reelIndex);
                // The lookup is by reel, and the first entry for that reel decides.
                var isSticky = _zeusMovingData.Find(node => node.Reel == reel).IsSticky;

                if (!isSticky) {
                    MachineEnvironment.ReelEngine.StartAnimation(entity, "repeated");
                }
            }
        }

        /// <summary>
        /// Metod findzeuses collects data about inbound, left and right zeuses 
        /// Because we fire that method on every spin, we need to iterate over previous created MovingData 
        /// In case if this spin is free spins and previous spin's data has sticky zeuses we need to save them in a total data set
        /// Then we go through all reels to find all 14 icons in outbound area and all 2 icons(zeus named 'zevs' in sources) in view 
        /// </summary>
        private List<MovingData> FindZeusMovingData(List<List<int>> viewReels) {
            var movingData = new List<MovingData>();

            // Sticky entries from the previous spin are kept only in regular free spins; the
            // existence checks below prevent a second entry for the same reel.
            if (MachineEnvironment.SlotState.IsRegularFreespins) {
                movingData.AddRange(_zeusMovingData.FindAll(item => item.IsSticky));
            }

            // For each index i from 1 up to LineCount, counts the positions viewReels[j][i] across
            // all j that hold a Zeus id, and notes whether the last j has one.
            for (var i = 1; i < MachineEnvironment.ReelEngine.ReelConfig.LineCount; i++) {
                var hasZeusAtLastIndex = false;
                var zeusIconIndexCounter = 0;
                for (var j = 0; j < viewReels.Count; j++) {
                    if (_zeusIconIds.Contains(viewReels[j][i])) {
                        if (j == viewReels.Count - 1) {
                            hasZeusAtLastIndex = true;
                        }

                        zeusIconIndexCounter++;
                    }
                }

                // A full count produces a locked entry with no direction.
                if (zeusIconIndexCounter == MachineEnvironment.ReelEngine.ReelConfig.LineCount) {
                    if (!movingData.Exists(item => item.Reel == i)) {
                        movingData.Add(new MovingData {
                            Reel = i,
                            Direction = 0,
                            Corrected = true,
                            IsAnimStopped = true,
                        });
                    }
                } else if (zeusIconIndexCounter != 0) {
                    // Example with LineCount 4: a count of 3 without a Zeus at the last j gives
                    // Direction 1 and entity index 3 - 1 = 2; with a Zeus at the last j, it gives
                    // Direction -1 and index 1.
                    var importIconsDifference =
                        MachineEnvironment.ReelEngine.ReelConfig.LineCount - zeusIconIndexCounter;
                    if (hasZeusAtLastIndex) {
                        importIconsDifference *= -1;
                    }

                    var importIconId = importIconsDifference < 0
                        ? Math.Abs(importIconsDifference)
                        : 3 - importIconsDifference;

                    // The entity is taken from the force-stopped reel at that index, and
                    // StartMovingProcess later gives it the nudging animation.
                    var zeusEntity = MachineEnvironment.ReelEngine.GetForceStopedEntity(i, importIconId);

                    if (!movingData.Exists(item => item.Reel == i)) {
                        movingData.Add(new MovingData {
                            Reel = i,
                            Direction = importIconsDifference,
                            Entity = zeusEntity
                        });
                    }
                }
            }

            return movingData;
        }
    }
}
