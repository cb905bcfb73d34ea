using System;

namespace StateNotifierForSns.Abstractions
{
    /// <summary>
    /// Announces the sandbox configuration and component state to SNS while it lives.
    /// </summary>
    public interface IStateNotifierForSns : IDisposable
    {
    }
}
