/*
 * Maps each known event type to the localized sentence that the event list shows to the user. Any
 * other value, or a value that cannot be cast to the enum, becomes an empty string, so the cell
 * stays blank instead of the binding failing. Conversion back is not supported.
 */
using SwsCommon;
using System;
using System.Globalization;
using System.Windows.Data;
using SwsEventsUI.Properties;

namespace SwsEventsUI.Converters
{
    /// <summary>
    /// Declared without an access modifier, so it is internal and usable only from XAML and code in
    /// this assembly.
    /// </summary>
    class EventTypeToUserTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // The unboxing cast to SwsEventTypes throws for a null value or a box of an
                // incompatible type; the catch below turns that into an empty string.
                switch ((SwsEventTypes) value)
                {
                    // Results of an automatic analysis request. Plain outcomes map to Event texts,
                    // and outcomes that could not be carried out map to EventInnerError texts.
                    case SwsEventTypes.SBORKA_AUTOANALYZE_REQUEST_RESULT_WAS_TRUSTED: // 2101: // Разрешён запуск в песочнице
                        return Resources.EventAutoanalyzeStart;
                    case SwsEventTypes.SBORKA_AUTOANALYZE_REQUEST_STOPED_WITH_INNER_ERROR: // 2102: // Ошибка запуска в автоматическом режиме
                        return Resources.EventAutoanalyzeStopWithInnerError;
                    case SwsEventTypes.SBORKA_AUTOANALYZE_REQUEST_WITH_TRUSTED_RESULT_STOPED : // 2103: // Запуск в песочнице остановлен (ошибка залинковки)
                        return Resources.EventAutoanalyzeStopWithTrustedResult;
                    // Same trusted outcome as the first case, but the run on the real machine
                    // failed, so the user sees an inner-error text instead.
                    case SwsEventTypes.SBORKA_AUTOANALYZE_REQUEST_RESULT_WAS_TRUSTED_BUT_CANNO_RUN:
                        return Resources.EventInnerErrorCannotRunTrustedInRealMachine;
                    case SwsEventTypes.SBORKA_AUTOANALYZE_REQUEST_RESULT_WAS_DENIED: // 2105 // Действия в реальном режиме блокированы
                        return Resources.EventAutoanalyzeRequestWithDeniedResult;
                    case SwsEventTypes.SBORKA_AUTOANALYZE_REQUEST_RESULT_WAS_DENIED_BUT_CANNO_RUN:
                        return Resources.EventInnerErrorCannotRunDeniedInRealMachine;
                    case SwsEventTypes.SBORKA_AUTOANALYZE_REQUEST_RESULT_WAS_DENIED_CONTINUE_RUN_IN_SANBBOX: 
                        return Resources.EventContinueDeniedInSandbox;
                    // This abort case reuses the cannot-stop-denied inner-error text rather than a
                    // text of its own.
                    case SwsEventTypes.SBORKA_AUTOANALYZE_REQUEST_RESULT_WAS_DENIED_ABORT_RUN_IN_SANBBOX: 
                        return Resources.EventInnerErrorCannotStopDeniedInRealMachine;
                    // Start and stop commands for the analysis environment. Each command is
                    // followed by its aborted variant, which maps to the matching inner-error
                    // text.
                    case SwsEventTypes.SBORKA_MODULE_START_REQUEST_START_MODULE_IN_SANDBOX: // 2201 // Требуется запуск среды анализа
                        return Resources.EventCommandStartInSandBox;
                    case SwsEventTypes.SBORKA_MODULE_START_REQUEST_START_MODULE_IN_SANDBOX_ABORTED_CANNOT_RUN: // 2202 // Ошибка запуска среды анализа
                        return Resources.EventInnerErrorCannotRunInSandbox;
                    case SwsEventTypes.SBORKA_MODULE_STOP_REQUEST_STOP_MODULE_IN_SANDBOX: // 2203 // Требуется остановка среды анализа
                        return Resources.EventCommandStopInSandBox;
                    case SwsEventTypes.SBORKA_MODULE_STOP_REQUEST_STOP_MODULE_IN_SANDBOX_ABORTED_CANNOT_STOP: // 2204 // Ошибка остановки среды анализа
                        return Resources.EventInnerErrorCannotStopInSandbox;
                    case SwsEventTypes.SBORKA_MODULE_START_RUN_IN_EXIST_SESSION_CMD_REQUEST_START_IN_EXIST_SESSION: // 2205 // Требуется запуск внутри песочницы
                        return Resources.EventCommandRunInExistingSessionInSandBox;
                    case SwsEventTypes.SBORKA_MODULE_START_RUN_IN_EXIST_SESSION_CMD_REQUEST_START_IN_EXIST_SESSION_ABORTED_CANNOT_RUN: // 2206 // Ошибка запуска внутри песочницы
                        return Resources.EventInnerErrorCannotRunInExistingSessionInSandbox;
                    // Shown when stopping fails because the system is shutting down, which is a
                    // different text from the ordinary cannot-stop case.
                    case SwsEventTypes.SBORKA_MODULE_STOP_REQUEST_STOP_MODULE_IN_SANDBOX_ABORTED_TOS: //2207 // Ошибка остановки среды анализа, т.к. выключение
                        return Resources.EventInnerErrorCannotStopInSandboxInTimeOfShutdown;
                    // Sandbox session lifecycle: the session was started with its rules applied,
                    // or it was stopped.
                    case SwsEventTypes.SBORKA_START_SESS_SBOX_XML_RULES_APPLIED: // 2301 // Песочница успешно запущена
                        return Resources.EventSessionStartedInSandBox;
                    case SwsEventTypes.SBORKA_SESS_SBOX_STOPPED: // 2302 // Песочница успешно остановлена
                        return Resources.EventSessionStoppedInSandBox;
                    // Component process begin and end commands, each paired with its failure text.
                    case SwsEventTypes.SBORKA_APO_PROCESS_BEGIN: // 2401 // Требуется запуск компонента
                        return Resources.EventCommandStartComponent;
                    case SwsEventTypes.SBORKA_APO_PROCESS_BEGIN_ABORTED_CANNOT_START: // 2402 // Ошибка старта компонента
                        return Resources.EventInnerErrorCannotStartComponent;
                    case SwsEventTypes.SBORKA_APO_PROCESS_END: // 2403 // Требуется остановка компонента
                        return Resources.EventCommandStopComponent;
                    case SwsEventTypes.SBORKA_APO_PROCESS_END_ABORTED_CANNOT_STOP: // 2404 // Ошибка остановки компонента
                        return Resources.EventInnerErrorCannotStopComponent;
                    // Event types not listed above are valid values but have no user text, so they
                    // render as empty.
                    default:
                        return string.Empty;
                }
            }
            catch
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Bindings that use this converter must be one-way; converting back always throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
