/*
 * Adds jackpot panel items at Initialize and subscribes to each jackpot item's Won. Wins raised
 * during Run's data update are collected. They are then played back grouped by jackpot id in
 * ascending order: one parallel cash-icon and panel animation per group, then one awaited Won
 * event per win. Run holds the awaiter for the whole playback. Unsubscribe detaches the handlers
 * and Dispose disposes the panel.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.Events.Jackpot;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot221.ScatterPay;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
namespace TelmeRia.Slot.Slot.Slot221
{
  public class Slot221JackpotComponent : SlotComponent, IRunnerComponent
  {
    private readonly ISlot221JackpotConfig _config;
    private readonly IJackpotDataProvider _dataProvider;
    protected readonly IJackpotPanel<DefaultJackpotPanelItem> _panel;
    private readonly ISlot221CashIconAnimationController _animationController;
    /// <summary>
    /// Buffer of wins filled by OnJackpotWon and emptied at the end of each Run that processed it.
    /// </summary>
    private readonly IList<IJackpotItem> _wonItems = (IList<IJackpotItem>) new List<IJackpotItem>();
    private Monosyne.IFramePulse _framePulse;

    public Slot221JackpotComponent(
      IJackpotDataProvider dataProvider,
      ISlot221CashIconAnimationController animationController,
      ISlot221JackpotConfig config,
      IJackpotPanel<DefaultJackpotPanelItem> panel)
    {
      this._dataProvider = dataProvider;
      this._animationController = animationController;
      this._config = config;
      this._panel = panel;
    }

    public override void Initialize()
    {
      base.Initialize();
      this._framePulse = this.MachineEnvironment.Game.FramePulse;
      // Panel items come from the data provider and scene; ProcessWinItemsAsync later finds them
      // by JackpotId.
      foreach (DefaultJackpotPanelItem defaultJackpotPanelItem in new DefaultJackpotPanelBuilder(this._dataProvider, this.MachineEnvironment.SlotScene).Build())
        this._panel.AddItem(defaultJackpotPanelItem);
      foreach (IJackpotItem jackpotItem in this._dataProvider.Items)
        jackpotItem.Won += new System.Action<IJackpotItem>(this.OnJackpotWon);
    }

    private void OnJackpotWon(IJackpotItem item) => this._wonItems.Add(item);

    public virtual async void Run(Awaiter<bool> awaiter)
    {
      // The count is checked right after Update, so only wins recorded by then are processed in
      // this run.
      this._dataProvider.Update();
      if (this._wonItems.Count == 0)
        return;
      // AddRef keeps the awaiter pending until every animation and Won event has completed;
      // Release balances it.
      awaiter.AddRef();
      await this.ProcessWinItemsAsync();
      awaiter.Release();
      this._wonItems.Clear();
    }

    private async Task ProcessWinItemsAsync()
    {
      // A single-element array whose one model is replaced for each group before the animation is
      // created.
      Slot221CashIconAnimationModel[] animModelList = new Slot221CashIconAnimationModel[1];
      // Wins with ids 3, 1, 3 form group 1 and then group 3. Group 3 plays one animation but sends
      // two Won events.
      foreach (IGrouping<int, IJackpotItem> source in this._wonItems.GroupBy<IJackpotItem, int>((Func<IJackpotItem, int>) (i => i.Id)).OrderBy<IGrouping<int, IJackpotItem>, int>((Func<IGrouping<int, IJackpotItem>, int>) (i => i.Key)))
      {
        // First throws if no panel item has this jackpot id.
        DefaultJackpotPanelItem jackpotPanelItem = this._panel.Items.First<DefaultJackpotPanelItem>((Func<DefaultJackpotPanelItem, bool>) (i => i.JackpotId == source.Key));
        long winAmount = this._dataProvider.GetJackpotItemById((long) source.Key).WinAmount;
        // JackpotIconsProgressIds is indexed by jackpot id; the icons found in the current
        // response with that icon id drive the animation and its count.
        IList<IconIndex> icons = this.CurrentResponse.FindIcons(new int[1]
        {
          this._config.JackpotIconsProgressIds[source.Key]
        });
        animModelList[0] = new Slot221CashIconAnimationModel(icons, winAmount, icons.Count);
        // The cash-icon animation and the panel win action run together, and both finish before
        // any Won event is sent.
        await this._framePulse.StartActionAsync((Monosyne.Actions.AbstractAction) new ParallelInterval(new AbstractIntervalAction[2]
        {
          this._animationController.CreateAnimation(animModelList),
          jackpotPanelItem.GetWinAction()
        }));
        foreach (IJackpotItem jackpotItem in (IEnumerable<IJackpotItem>) source)
        {
          JackpotEvents.Won wonEvent = new JackpotEvents.Won(jackpotItem.Id, jackpotItem.WinAmount, 1);
          this.MachineEnvironment.EventAggregator.SendMessage<JackpotEvents.Won>(wonEvent);
          // Each Won event's task is awaited before the next is sent, so handlers run strictly one
          // after another.
          await wonEvent.Task;
        }
      }
    }

    public override void Unsubscribe()
    {
      foreach (IJackpotItem jackpotItem in this._dataProvider.Items)
        jackpotItem.Won -= new System.Action<IJackpotItem>(this.OnJackpotWon);
      base.Unsubscribe();
    }

    public override void Dispose()
    {
      this._panel?.Dispose();
      base.Dispose();
    }
  }
}
