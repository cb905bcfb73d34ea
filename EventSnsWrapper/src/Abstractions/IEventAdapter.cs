/*
 * Declares the contract for sending ISnsEvent objects out: register a source to get a native
 * handle, write events or raise alerts with a session marker, event state and native SID pointer,
 * send notifications, and deregister.
 */
using EventSnsWrapper.Models;
using System.Threading.Tasks;

namespace EventSnsWrapper.Abstractions
{
    public interface IEventAdapter
    {
        nint RegisterEventSource(string sourceName);

        nint RegisterEventSourceEx(string componentName, string eventSourceName);

        Task<bool> WriteEvent(EventState eventState, nint userSid, ISnsEvent snsEvent);

        Task<bool> RaiseAlert(SessionIdType sessionId, nint userSid, ISnsEvent snsEvent);

        Task<bool> RaiseAlertEx(SessionIdType sessionId, EventState eventState, nint userSid, ISnsEvent snsEvent);

        void NotifyConfigChanged(string extendedInfo);

        void NotifyStateChanged(string extendedInfo);

        void NotifyCommandCompleted(string completionKey, uint hResult);

        bool DeregisterEventSource();
    }
}
