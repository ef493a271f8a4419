/*
 * Immutable progression records and id-keyed collections of them: a state item holds where a
 * progression stands, an update item what one spin changed, and the by-bet model nests whole state
 * models per bet key. Every constructor turns a null list or dictionary into an empty one, so
 * readers can enumerate without null checks. Completion is judged elsewhere by comparing Size with
 * Current or Total within 0.0001.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Maas.Model.Progress
{
    // A progression's state as the slot keeps it: where it stands, its size and its checkpoints.
    public class MaasProgressStateItem
    {
        public double Current { get; }
        public double Size { get; }
        /// <summary>
        /// Null becomes an empty list; a non-null list is kept by reference, not copied.
        /// </summary>
        public List<double> CheckPointList { get; }
        public List<double> PassedCheckPoints { get; }

        public MaasProgressStateItem(double current, double size, List<double> checkPointList, List<double> passedCheckPoints)
        {
            Current = current;
            Size = size;
            CheckPointList = checkPointList ?? new List<double>();
            PassedCheckPoints = passedCheckPoints ?? new List<double>();
        }
    }

    // What one spin changed in a progression.
    public class MaasProgressUpdateItem
    {
        public double Delta { get; }
        public double Total { get; }
        public List<double> CheckPointsDelta { get; }
        public List<double> CheckPointsTotal { get; }

        public MaasProgressUpdateItem(double delta, double total, List<double> checkPointsDelta, List<double> checkPointsTotal)
        {
            Delta = delta;
            Total = total;
            CheckPointsDelta = checkPointsDelta ?? new List<double>();
            CheckPointsTotal = checkPointsTotal ?? new List<double>();
        }

        // the progression moved in this update
        public bool Updated() => Delta != 0;
    }

    // Progressions by id.
    public abstract class MaasProgressModelBase<TItem>
    {
        /// <summary>
        /// Wraps the dictionary passed in, not a copy, so Add writes into the caller's dictionary
        /// and Items returns it live.
        /// </summary>
        private readonly Dictionary<string, TItem> _items;

        protected MaasProgressModelBase(Dictionary<string, TItem> items)
        {
            _items = items ?? new Dictionary<string, TItem>();
        }

        public Dictionary<string, TItem> Items => _items;

        /// <summary>
        /// Uses the indexer, so a duplicate id replaces the earlier item instead of throwing; a
        /// null id throws as with any Dictionary.
        /// </summary>
        public void Add(string id, TItem item) => _items[id] = item;

        public bool TryGet(string id, out TItem item) => _items.TryGetValue(id, out item);

        /// <summary>
        /// A missing id yields default, which is null for the class item types used here.
        /// </summary>
        public TItem Get(string id) => _items.TryGetValue(id, out var item) ? item : default;
    }

    public class MaasProgressStateModel : MaasProgressModelBase<MaasProgressStateItem>
    {
        public MaasProgressStateModel(Dictionary<string, MaasProgressStateItem> items) : base(items) { }
    }

    public class MaasProgressUpdateModel : MaasProgressModelBase<MaasProgressUpdateItem>
    {
        public MaasProgressUpdateModel(Dictionary<string, MaasProgressUpdateItem> items) : base(items) { }
    }

    // Progression states by bet.
    public class MaasProgressByBetModel : MaasProgressModelBase<MaasProgressStateModel>
    {
        public MaasProgressByBetModel(Dictionary<string, MaasProgressStateModel> items) : base(items) { }
    }
}
