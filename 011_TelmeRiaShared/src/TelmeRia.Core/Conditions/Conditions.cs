/*
 * Simple implementations of the condition interfaces. The function-backed ones run a delegate on
 * every call, the constant ones return a fixed value, and the composites fold an array of
 * conditions with Any or All. The response variants add the IResponseCondition marker to the
 * two-argument forms, so they fit wherever a (current, previous) response condition is required.
 * ResponseFuncCondition's & operator builds an all-match composite from two such conditions.
 */
using System;
using System.Linq;

namespace TelmeRia.Core.Conditions
{
    /// <summary>Satisfied when the function says so.</summary>
    public class FuncCondition : ICondition
    {
        private readonly Func<bool> _func;
        public FuncCondition(Func<bool> func) { _func = func; }
        /// <summary>
        /// The delegate runs on each call and nothing is cached, so the answer can change between
        /// calls.
        /// </summary>
        public bool IsSatisfied() => _func();
    }

    public class FuncCondition<T> : ICondition<T>
    {
        private readonly Func<T, bool> _func;
        public FuncCondition(Func<T, bool> func) { _func = func; }
        public bool IsSatisfied(T arg) => _func(arg);
    }

    public class FuncCondition<T1, T2> : ICondition<T1, T2>
    {
        private readonly Func<T1, T2, bool> _func;
        public FuncCondition(Func<T1, T2, bool> func) { _func = func; }
        public bool IsSatisfied(T1 arg1, T2 arg2) => _func(arg1, arg2);
    }

    /// <summary>A response condition given by a function of (current, previous).</summary>
    public class ResponseFuncCondition<TResponse> : FuncCondition<TResponse, TResponse>, IResponseCondition<TResponse>
    {
        public ResponseFuncCondition(Func<TResponse, TResponse, bool> func) : base(func) { }

        /// <summary>Satisfied when both conditions are.</summary>
        public static CompositeResponseCondition<TResponse> operator &(ICondition<TResponse, TResponse> left, ResponseFuncCondition<TResponse> right) =>
            new CompositeResponseCondition<TResponse>(false, left, right);
    }

    /// <summary>Always answers the value it was made with.</summary>
    public class ValueCondition : ICondition
    {
        private readonly bool _value;
        public ValueCondition(bool value) { _value = value; }
        public bool IsSatisfied() => _value;
    }

    /// <summary>
    /// One constant implements both the one-argument and two-argument interfaces, so it fits either
    /// shape; all arguments are ignored.
    /// </summary>
    public class ValueCondition<T1, T2> : ICondition<T1, T2>, ICondition<T1>
    {
        private readonly bool _value;
        public ValueCondition(bool value) { _value = value; }
        public bool IsSatisfied(T1 arg1, T2 arg2) => _value;
        public bool IsSatisfied(T1 arg) => _value;
    }

    /// <summary>Satisfied when any (isAnyMatch) or all of its conditions are.</summary>
    public class CompositeCondition : ICondition
    {
        private readonly bool _isAnyMatch;
        private readonly ICondition[] _conditions;

        public CompositeCondition(bool isAnyMatch, params ICondition[] conditions)
        {
            _isAnyMatch = isAnyMatch;
            // The params array is stored as given rather than copied.
            _conditions = conditions;
        }

        /// <summary>
        /// With no conditions, Any gives false and All gives true. So an empty any-match composite
        /// is never satisfied, while an empty all-match one always is. Both stop at the first
        /// deciding condition: an all-match over [true, false, x] never asks x.
        /// </summary>
        public bool IsSatisfied() => _isAnyMatch ? _conditions.Any(c => c.IsSatisfied()) : _conditions.All(c => c.IsSatisfied());
    }

    public class CompositeCondition<T1, T2> : ICondition<T1, T2>
    {
        private readonly bool _isAnyMatch;
        private readonly ICondition<T1, T2>[] _conditions;

        public CompositeCondition(bool isAnyMatch, params ICondition<T1, T2>[] conditions)
        {
            _isAnyMatch = isAnyMatch;
            _conditions = conditions;
        }

        /// <summary>
        /// This folds the conditions the same way as the plain composite, passing both arguments to
        /// each condition.
        /// </summary>
        public bool IsSatisfied(T1 arg1, T2 arg2) =>
            _isAnyMatch ? _conditions.Any(c => c.IsSatisfied(arg1, arg2)) : _conditions.All(c => c.IsSatisfied(arg1, arg2));
    }

    public class CompositeResponseCondition<TResponse> : CompositeCondition<TResponse, TResponse>, IResponseCondition<TResponse>
    {
        /// <summary>
        /// With isAnyMatch true the conditions are joined by OR, and with false by AND. For
        /// example, new CompositeResponseCondition&lt;R&gt;(true, a, b) holds when either a or b
        /// does.
        /// </summary>
        public CompositeResponseCondition(bool isAnyMatch, params ICondition<TResponse, TResponse>[] conditions) : base(isAnyMatch, conditions) { }

        /// <summary>Satisfied when all of its conditions are.</summary>
        public CompositeResponseCondition(params ICondition<TResponse, TResponse>[] conditions) : base(false, conditions) { }
    }
}
