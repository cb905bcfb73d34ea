/*
 * Wraps the native event API in SnEvtApi.dll behind IEventAdapter, holding one registered
 * event-source handle that the write, alert and notify calls pass to native code. The constructor
 * registers the "SAND"/"Sandbox" source, the two register methods can swap the handle, and the
 * CurrentHandle getter registers the default source again whenever the held handle is zero. Alert
 * and write calls run on the thread pool through Task.Run and return the native boolean, or false
 * without a native call when no handle can be had. Disposal deregisters the held handle.
 */
using EventSnsWrapper.Abstractions;
using EventSnsWrapper.Models;
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace EventSnsWrapper
{
    public class EventAdapter : IEventAdapter, IDisposable
    {
        /// <summary>
        /// The loader resolves this library on the first native call, so a missing DLL surfaces as
        /// an exception from whichever method calls native code first, which here is the
        /// constructor.
        /// </summary>
        private const string DllName = "SnEvtApi.dll";
        /// <summary>
        /// Sent as the category of every written event and raised alert; the notify calls carry
        /// none.
        /// </summary>
        private const ushort Category = 1;

        /// <summary>
        /// CharSet.Unicode marshals strings as UTF-16, and SetLastError lets callers read the
        /// native error code through Marshal.GetLastWin32Error after a failed call; no method here
        /// reads it.
        /// </summary>
        [DllImport(DllName, CharSet = CharSet.Unicode, SetLastError = true)]
        static extern IntPtr SnRegisterEventSource(string name);
        [DllImport(DllName, CharSet = CharSet.Unicode, SetLastError = true)]
        static extern IntPtr SnRegisterEventSourceEx(string name, string sourceName);

        [DllImport(DllName, CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool SnDeregisterEventSource(IntPtr handle);

        [DllImport(DllName, CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool SnWriteEvent(IntPtr hEventLog,
                                    ushort wType,
                                    ushort wCategory,
                                    uint dwEventID,
                                    IntPtr lpUserSid,
                                    ushort wNumStrings,
                                    uint dwDataSize,
                                    string[] lpStrings,
                                    IntPtr lpRawData);

        /// <summary>
        /// Unlike SnRaiseAlertEx this takes no wType, so RaiseAlert sends no EventState; the
        /// category comes before the event ID here, while SnWriteEvent puts the SID after both.
        /// </summary>
        [DllImport(DllName, CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool SnRaiseAlert(IntPtr hEventLog,
                                        uint dwSessionId,
                                        IntPtr lpUserSid,
                                        ushort wCategory,
                                        uint dwEventID,
                                        ushort wNumStrings,
                                        uint dwDataSize,
                                        string[] lpStrings,
                                        IntPtr lpRawData);

        [DllImport(DllName, CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool SnNotifyConfigChanged(IntPtr hCore, string lpExtended);

        [DllImport(DllName, CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool SnNotifyStateChanged(IntPtr hCore, string lpExtended);

        [DllImport(DllName, CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool SnRaiseAlertEx(IntPtr hEventLog,
                                        uint dwSessionId,
                                        IntPtr lpUserSid,
                                        ushort wType,
                                        ushort wCategory,
                                        uint dwEventID,
                                        ushort wNumStrings,
                                        uint dwDataSize,
                                        string[] lpStrings,
                                        IntPtr lpRawData);

        /// <summary>
        /// Reading this property can itself register a source, so even a check against zero may
        /// cause a native call.
        /// </summary>
        private IntPtr CurrentHandle
        {
            get
            {
                if(_currentHandle == IntPtr.Zero)
                {
                    // get default instance
                    _currentHandle = EventAdapter.SnRegisterEventSourceEx("SAND", "Sandbox");
                }
                return _currentHandle;
            }
            // A zero handle is ignored, so a failed registration keeps the handle already held;
            // a new one replaces it, and the one held before is deregistered.
            set
            {
                if (value != IntPtr.Zero)
                {
                    // Setting the handle already held skips deregistration, so a registration that
                    // returns the identical handle does not release it.
                    if (_currentHandle != IntPtr.Zero && _currentHandle != value)
                        EventAdapter.SnDeregisterEventSource(_currentHandle);
                    _currentHandle = value;
                }
            }
        }

        /// <summary>
        /// If this registration returns zero, the setter leaves the field at zero, and the first
        /// later read of CurrentHandle tries the default registration again.
        /// </summary>
        public EventAdapter()
        {
            this.RegisterEventSourceEx("SAND", "Sandbox");
        }

        public bool DeregisterEventSource()
        {
            // The check reads CurrentHandle, which registers the default source first if none is
            // held, so false is returned only when that registration also yields zero. A released
            // handle is dropped, so the next read registers the default source again.
            if (this.CurrentHandle != IntPtr.Zero)
            {
                var isDeregistered = EventAdapter.SnDeregisterEventSource(this.CurrentHandle);
                if (isDeregistered)
                    _currentHandle = IntPtr.Zero;
                return isDeregistered;
            }

            return false;
        }

        public void NotifyCommandCompleted(string completionKey, uint hResult)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The handle is checked here and read again inside the task when it runs on a pool thread,
        /// so a register or deregister call in between changes which handle the alert goes out on.
        /// eventState is cast to the native wType, the data size is 0 and no raw data is passed, so
        /// only the parameter strings reach the alert.
        /// </summary>
        public async Task<bool> RaiseAlertEx(SessionIdType sessionId, EventState eventState, IntPtr userSid, ISnsEvent snsEvent)
        {
            if (this.CurrentHandle != IntPtr.Zero)
            {
                return await Task.Run(() =>
                {
                    return EventAdapter.SnRaiseAlertEx(this.CurrentHandle,
                                       (uint)sessionId,
                                       userSid,
                                       (ushort)eventState,
                                       EventAdapter.Category,
                                       snsEvent.EventType,
                                       snsEvent.CountParameters,
                                       0,
                                       snsEvent.Parameters,
                                       IntPtr.Zero
                                       );
                });
            }
            return false;
        }

        /// <summary>
        /// The native result is ignored, and with no handle the call is skipped without any signal;
        /// the event-source handle is passed as hCore.
        /// </summary>
        public void NotifyConfigChanged(string extendedInfo)
        {
            if (this.CurrentHandle != IntPtr.Zero)
                EventAdapter.SnNotifyConfigChanged(this.CurrentHandle, extendedInfo);
        }

        public void NotifyStateChanged(string extendedInfo)
        {
            if (this.CurrentHandle != IntPtr.Zero)
                EventAdapter.SnNotifyStateChanged(this.CurrentHandle, extendedInfo);
        }

        /// <summary>
        /// Returns CurrentHandle rather than the native result: if registration yields zero, the
        /// caller gets the handle held before, or with none held the default source the getter
        /// registers, so zero comes back only when both registrations fail.
        /// </summary>
        public IntPtr RegisterEventSource(string sourceName)
        {
            this.CurrentHandle = EventAdapter.SnRegisterEventSource(sourceName);
            return this.CurrentHandle;
        }

        public IntPtr RegisterEventSourceEx(string componentName, string eventSourceName)
        {
            this.CurrentHandle = EventAdapter.SnRegisterEventSourceEx(componentName, eventSourceName);
            return this.CurrentHandle;
        }

        /// <summary>
        /// Same flow as RaiseAlertEx, including the second read of the handle inside the task, but
        /// with no event state sent.
        /// </summary>
        public async Task<bool> RaiseAlert(SessionIdType sessionId, IntPtr userSid, ISnsEvent snsEvent)
        {
            if (this.CurrentHandle != IntPtr.Zero)
            {
                return await Task.Run(() =>
                {
                    return EventAdapter.SnRaiseAlert(this.CurrentHandle,
                                       (uint)sessionId,
                                       userSid,
                                       EventAdapter.Category,
                                       snsEvent.EventType,
                                       snsEvent.CountParameters,
                                       0,
                                       snsEvent.Parameters,
                                       IntPtr.Zero);
                });
            }
            return false;
        }

        /// <summary>
        /// eventState becomes wType and the SID goes after the event ID, matching SnWriteEvent's
        /// parameter order; CountParameters is passed as the string count beside Parameters.
        /// </summary>
        public async Task<bool> WriteEvent(EventState eventState, IntPtr userSid, ISnsEvent snsEvent)
        {
            if (this.CurrentHandle != IntPtr.Zero)
            {
                return await Task.Run(() => EventAdapter.SnWriteEvent(this.CurrentHandle,
                                   (ushort)eventState,
                                   EventAdapter.Category,
                                   snsEvent.EventType,
                                   userSid,
                                   snsEvent.CountParameters,
                                   0,
                                   snsEvent.Parameters,
                                   IntPtr.Zero
                                   ));

            }
            return false;
        }


        /// <summary>
        /// The body runs once; a second call finds _disposedValue set and does nothing. Errors from
        /// deregistration are written to the console instead of thrown, and when disposing is false
        /// nothing is released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    try
                    {
                        this.DeregisterEventSource();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }

                _disposedValue = true;
            }
        }

        /// <summary>
        /// Zero means no source is held; the getter and setter of CurrentHandle and
        /// DeregisterEventSource are the only writers.
        /// </summary>
        private IntPtr _currentHandle;
        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // Tells the runtime not to run a finalizer for this object once it has been disposed.
            GC.SuppressFinalize(this);
        }

        #region IDisposable Support
        /// <summary>
        /// Set at the end of the first Dispose(bool) call whether or not disposing was true.
        /// </summary>
        private bool _disposedValue = false;
        #endregion
    }
}
