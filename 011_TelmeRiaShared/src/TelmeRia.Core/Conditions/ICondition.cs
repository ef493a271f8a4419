namespace TelmeRia.Core.Conditions
{
    /// <summary>Any condition (with or without arguments), as the condition provider holds it.</summary>
    public interface IConditionBase
    {
    }

    /// <summary>A condition that is satisfied or not at the moment it is asked.</summary>
    public interface ICondition : IConditionBase
    {
        bool IsSatisfied();
    }

    /// <summary>A condition on one argument.</summary>
    public interface ICondition<in T> : IConditionBase
    {
        bool IsSatisfied(T arg);
    }

    /// <summary>A condition on two arguments.</summary>
    public interface ICondition<in T1, in T2> : IConditionBase
    {
        bool IsSatisfied(T1 arg1, T2 arg2);
    }

    /// <summary>A condition on the current and the previous response.</summary>
    public interface IResponseCondition<in TResponse> : ICondition<TResponse, TResponse>
    {
    }

    /// <summary>Registers the conditions of one part of a slot in the condition provider.</summary>
    public interface IConditionRegistrar
    {
        void RegisterConditions(IConditionProvider conditionProvider);
    }

    /// <summary>Holds the slot's conditions by name.</summary>
    public interface IConditionProvider
    {
        void RegisterCondition(string key, object condition);
        T GetCondition<T>(string key);
        ICondition GetCondition(string key);
        ICondition<T> GetGenericCondition<T>(string key);
    }
}
