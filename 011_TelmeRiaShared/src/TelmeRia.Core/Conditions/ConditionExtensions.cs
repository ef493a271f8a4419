/*
 * Builds new conditions from existing ones by capturing them in FuncCondition or
 * ResponseFuncCondition lambdas. Nothing is evaluated when a condition is built; every IsSatisfied
 * call asks its parts again, so the result follows the current state. The response helpers connect
 * plain conditions, two-argument (current, previous) conditions and response providers. A
 * provider's Current and Previous are read only when the condition is asked.
 */
using System;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Core.Conditions
{
    /// <summary>Combines, inverts and wraps conditions.</summary>
    public static class ConditionExtensions
    {
        /// <summary>Names common conditions are registered under in the condition provider (asked by nameof).</summary>
        public const string IsReSpinsEnd = nameof(IsReSpinsEnd);
        public const string IsBonusRecoveryToEndReSpins = nameof(IsBonusRecoveryToEndReSpins);
        public const string IsExtraWin = nameof(IsExtraWin);
        public const string IsFirstTimeOpened = nameof(IsFirstTimeOpened);

        /// <summary>A condition that always gives that value.</summary>
        public static ICondition ToCondition(this bool value) => new FuncCondition(() => value);

        /// <summary>
        /// The inverted condition asks the original on every call, so it flips whenever the
        /// original changes.
        /// </summary>
        public static ICondition GetInverted(this ICondition condition) => new FuncCondition(() => !condition.IsSatisfied());

        public static ICondition<T1, T2> GetInverted<T1, T2>(this ICondition<T1, T2> condition) =>
            new FuncCondition<T1, T2>((a, b) => !condition.IsSatisfied(a, b));

        /// <summary>
        /// And and Or use C#'s short-circuit operators. For example, if condition is false, And
        /// returns false without asking other. If condition is true, Or returns true without asking
        /// it.
        /// </summary>
        public static ICondition And(this ICondition condition, ICondition other) =>
            new FuncCondition(() => condition.IsSatisfied() && other.IsSatisfied());

        public static ICondition Or(this ICondition condition, ICondition other) =>
            new FuncCondition(() => condition.IsSatisfied() || other.IsSatisfied());

        public static ICondition<T1, T2> And<T1, T2>(this ICondition<T1, T2> condition, ICondition<T1, T2> other) =>
            new FuncCondition<T1, T2>((a, b) => condition.IsSatisfied(a, b) && other.IsSatisfied(a, b));

        public static ICondition<T1, T2> Or<T1, T2>(this ICondition<T1, T2> condition, ICondition<T1, T2> other) =>
            new FuncCondition<T1, T2>((a, b) => condition.IsSatisfied(a, b) || other.IsSatisfied(a, b));

        /// <summary>
        /// This mixes a two-argument condition with a plain one. The plain condition ignores both
        /// arguments and is asked only when the first condition has not already decided the result.
        /// </summary>
        public static ICondition<T1, T2> And<T1, T2>(this ICondition<T1, T2> condition, ICondition other) =>
            new FuncCondition<T1, T2>((a, b) => condition.IsSatisfied(a, b) && other.IsSatisfied());

        public static ICondition<T1, T2> Or<T1, T2>(this ICondition<T1, T2> condition, ICondition other) =>
            new FuncCondition<T1, T2>((a, b) => condition.IsSatisfied(a, b) || other.IsSatisfied());

        /// <summary>
        /// This lets a lambda join the chain without building a FuncCondition by hand. Because And
        /// short-circuits, func runs only when condition holds.
        /// </summary>
        public static ICondition<T1, T2> AndFunc<T1, T2>(this ICondition<T1, T2> condition, Func<T1, T2, bool> func) =>
            condition.And(new FuncCondition<T1, T2>(func));

        /// <summary>A condition on one argument: asks the two-argument condition about the two values taken from it.</summary>
        public static ICondition<T1> Reduce<T1, T2>(this ICondition<T1, T2> condition, Func<T1, T1> getFirst, Func<T1, T2> getSecond) =>
            new FuncCondition<T1>(arg => condition.IsSatisfied(getFirst(arg), getSecond(arg)));

        /// <summary>Asks the response condition about the provider's current and previous response.</summary>
        public static ICondition WrapWithProvider<TResponse>(this ICondition<TResponse, TResponse> condition, IResponseProvider<TResponse> provider) =>
            new FuncCondition(() => condition.IsSatisfied(provider.Current, provider.Previous));

        /// <summary>
        /// This is the same as WrapWithProvider: both names produce the one provider wrapper.
        /// </summary>
        public static ICondition ToWrappedShortCondition<TResponse>(this ICondition<TResponse, TResponse> condition, IResponseProvider<TResponse> provider) =>
            condition.WrapWithProvider(provider);

        /// <summary>
        /// If the condition already is a response condition, it is returned as is and no extra
        /// layer is added. Otherwise its IsSatisfied method becomes the function of a new
        /// ResponseFuncCondition.
        /// </summary>
        public static IResponseCondition<TResponse> ToResponseCondition<TResponse>(this ICondition<TResponse, TResponse> condition) =>
            condition as IResponseCondition<TResponse> ?? new ResponseFuncCondition<TResponse>(condition.IsSatisfied);

        /// <summary>A response condition that ignores the responses and asks the plain condition.</summary>
        public static IResponseCondition<SpinResponse> ToResponseCondition(this ICondition condition) => condition.WrapForResponse<SpinResponse>();

        /// <summary>
        /// Like ToResponseCondition on a plain condition, this fixes the response type to
        /// SpinResponse.
        /// </summary>
        public static IResponseCondition<SpinResponse> WrapForResponse(this ICondition condition) => condition.WrapForResponse<SpinResponse>();

        /// <summary>
        /// The current and previous responses reach the lambda but are ignored, so only the plain
        /// condition decides the result.
        /// </summary>
        public static IResponseCondition<TResponse> WrapForResponse<TResponse>(this ICondition condition) =>
            new ResponseFuncCondition<TResponse>((c, p) => condition.IsSatisfied());
    }
}
