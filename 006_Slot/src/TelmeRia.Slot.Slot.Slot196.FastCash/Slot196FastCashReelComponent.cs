/*
 * Plays the fast-cash celebration after a spin. It runs when the detector does not report the spin
 * active and one or more visible reels are filled entirely with the fast-cash icon. One horn
 * object is placed over each such reel; the horns show, count a win from zero up to the paytable
 * price times the bet feature value, then hide. Initialize must run first, because it caches the
 * holder, symbol size, sound and icon price. Run builds one action sequence and holds the awaiter
 * until that sequence finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.SlotCommon.Slot196;
using TelmeRia.Slot.Common.Denomination;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.Slot.Slot125;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using ReelsEngine.Components;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot196.FastCash;

internal class Slot196FastCashReelComponent : SlotComponent, IRunnerComponent
{
    private const string FastCashScenePath = "slot/horn.object";

    /// <summary>
    /// Pool of loaded horn objects that only grows; index i serves the i-th fast-cash reel of the
    /// current spin.
    /// </summary>
    private readonly List<ControlNode> _wildObjects = new();
    private readonly Slot196Config _config;
    private readonly IActivityEngineDetector _detector = new FreeSpinsActivityEngineDetector();

    private Slot125ActionActivatorProvider _actionActivatorProvider;
    private ContainerNode _wildHolder;
    private Vector2D _symbolSize;
    private double _fastCashWinAmount;
    private SoundPlayerNode _activateSound;
    private IResourceFactory _resourceFactory;

    public Slot196FastCashReelComponent(Slot196Config config)
    {
        _config = config;
    }

    public override void Initialize()
    {
        base.Initialize();

        _actionActivatorProvider = new Slot125ActionActivatorProvider(MachineEnvironment.Game.FramePulse);

        _wildHolder = MachineEnvironment.SlotScene.FindById<ContainerNode>("horn_holder");

        _symbolSize = MachineEnvironment.ReelEngine.ReelConfig.SymbolSize;

        _activateSound = MachineEnvironment.SoundsScene.FindById<AbstractNode>("horn_sound").ExtractSound();

        List<PaytableItem> priceIcons = MachineEnvironment.ResponseWrapper.GameResponse.payTable;
        // The price is read once here, from the paytable of the response available at
        // initialization.
        _fastCashWinAmount = DenominationHelper.GetIconPrice(priceIcons, _config.FastCash.FastCashPriceIconId);

        _resourceFactory = MachineEnvironment.ResourceFactory;
    }

    public override void Subscribe()
    {
        base.Subscribe();

        MachineEnvironment.GameScene.ActiveChanged += OnActiveChanged;
    }

    public override void Unsubscribe()
    {
        MachineEnvironment.GameScene.ActiveChanged -= OnActiveChanged;

        base.Unsubscribe();
    }

    private void OnActiveChanged(Monosyne.Components.GameComponent pulser)
    {
        // Pauses running animations while the game scene is inactive and resumes them when it is
        // active again; the null check covers a change that arrives before Initialize.
        _actionActivatorProvider?.Pause(!pulser.Active);
    }

    private void LoadWildObject()
    {
        ControlNode wildObject = _resourceFactory.Load<AbstractNode>(FastCashScenePath) as ControlNode;

        _wildHolder.AddChild(wildObject);
        _wildObjects.Add(wildObject);
    }

    private AbstractIntervalAction CreateAnimationActions(List<int> reels)
    {
        // Loads only as many horns as this spin lacks; extra horns from earlier spins keep their
        // old position and are not animated.
        while (_wildObjects.Count < reels.Count)
        {
            LoadWildObject();
        }

        List<AbstractIntervalAction> showActions = new List<AbstractIntervalAction>();
        List<AbstractIntervalAction> hideActions = new List<AbstractIntervalAction>();
        List<AbstractIntervalAction> winAnimations = new List<AbstractIntervalAction>();

        // Example: an icon price of 5 with a feature value of 20 gives a counter target of 100.
        double winAmount = _fastCashWinAmount * MachineEnvironment.BetManager.Feature.Value;

        for (int i = 0; i < reels.Count; i++)
        {
            int reelIndex = reels[i];
            ControlNode wildObject = _wildObjects[i];
            // Each horn sits at the top of its reel column: with a symbol width of 200, reel 3
            // gives x = 600, y = 0.
            wildObject.TransformModel.Position = new Vector2D(_symbolSize.X * reelIndex, 0f);
            showActions.Add(wildObject.GetAnimation("show1"));
            hideActions.Add(wildObject.GetAnimation("hide"));
            AbstractIntervalAction showCounterActions = wildObject.GetAnimation("show2");
            BitmapTextNode winCounter = wildObject.FindById<BitmapTextNode>("digital_txt");

            // Counts from 0 to winAmount over the length of show2, which runs in parallel with it.
            InterpolateIntervalAction<double> winAnimation = new InterpolateIntervalAction<double>()
                .WithParameters(showCounterActions.DurationInMilliseconds, 0, winAmount, MathHelper.LinearInterpolation);

            winAnimation.ValueChange += (x) =>
            {
                winCounter.TextRenderer.Text = Math.Round(x).ToCommaSeparatedString();
                winCounter.FixTextScale();
            };

            winAnimation.Done += () =>
            {
                // Intermediate values are rounded, so the exact amount is written here once the
                // count ends.
                winCounter.TextRenderer.Text = winAmount.ToCommaSeparatedString();
                winCounter.FixTextScale();
            };

            winAnimations.Add(winAnimation);
            winAnimations.Add(showCounterActions);
        }

        // Adding the sound to the show phase makes it start together with the show1 animations.
        showActions.Add(_activateSound.GetPlaySoundAnimation());

        // All horns show together, then all counters run, then all horns hide; each phase waits
        // for its longest member.
        return new SequenceInterval(
            new ParallelInterval(showActions),
            new ParallelInterval(winAnimations),
            new ParallelInterval(hideActions));
    }

    public void Run(Awaiter<bool> awaiter)
    {
        if (_detector.IsActive(null, CurrentResponse, PreviousResponse))
        {
            return;
        }

        List<int> reels = Slot196Helper.GetFastCashReels(CurrentResponse, _config.FastCash.FastCashIconId);

        if (reels.Count == 0)
        {
            return;
        }

        // The reference keeps the awaiter waiting until the completion callback releases it; the
        // early returns above leave it untouched.
        awaiter.AddRef();

        AbstractIntervalAction slotHiderAction = CreateAnimationActions(reels);

        _actionActivatorProvider.StartAction(slotHiderAction, () => awaiter.Release());
    }
}
