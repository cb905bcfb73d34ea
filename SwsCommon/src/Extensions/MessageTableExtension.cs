/*
 * Copies the fields of three known source types into a MessageTable's parameter map, and reads
 * entries back either as raw text or by parsing their text as JSON. GetTable fills the table,
 * while GetObject, GetString and GetSerializeParameters read or export it.
 */
using Newtonsoft.Json;
using SwsCommon.DataContracts;
using SwsCommon.Models;

namespace SwsCommon.Extensions

{
    /// <summary>
    /// Расширения для наполнения коллекции сообщений параметрами
    /// </summary>
    public static class MessageTableExtension
    {
        /// <summary>
        /// Метод для наполнения коллекции параметрами
        /// </summary>
        public static MessageTable GetTable<T>(this MessageTable table, T source)
        {
            // Type tests run in order and the first match returns; Hashtable.Add throws
            // ArgumentException on a key already present, so filling a table that already holds
            // any of these keys fails part way.
            if (source is SwsExeTrustLevelItem exeTrustLevelItem)
            {
                // Entries are keyed by the boxed enum value, while GetObject and GetString look up
                // by the enum's name string, so those readers match only entries whose keys are
                // strings.
                table.Parameters.Add(ParameterType.TrackId, exeTrustLevelItem.TrackId);
                table.Parameters.Add(ParameterType.CmdParameters, exeTrustLevelItem.wszCmdParameters);
                table.Parameters.Add(ParameterType.AppPath, exeTrustLevelItem.wszExecutablePath);
                table.Parameters.Add(ParameterType.TrustLevel, exeTrustLevelItem.TrustLevel );
                table.Parameters.Add(ParameterType.LogonSessionId, exeTrustLevelItem.LogonSessionId );
                table.Parameters.Add(ParameterType.MessageId, exeTrustLevelItem.dwMessageId );
                table.Parameters.Add(ParameterType.DateTimeExpireUtc, exeTrustLevelItem.DateTimeExpireUtc );
                
                return table;
            }

            if (source is SwsSession swsSession)
            {
                table.Parameters.Add(ParameterType.TrackId, swsSession.TrackId);
                table.Parameters.Add(ParameterType.CmdParameters, swsSession.CmdParameters);
                table.Parameters.Add(ParameterType.AppPath, swsSession.ExecutablePath);
                table.Parameters.Add(ParameterType.BehaviourState, swsSession.BehaviourState);
                table.Parameters.Add(ParameterType.ContainerID, swsSession.ContainerID);
                table.Parameters.Add(ParameterType.CreationReason, swsSession.CreationReason);
                table.Parameters.Add(ParameterType.DateTimeBeginUTC, swsSession.DateTimeBeginUTC);
                table.Parameters.Add(ParameterType.DateTimeEndUTC, swsSession.DateTimeEndUTC);
                table.Parameters.Add(ParameterType.DateTimeStartUTC, swsSession.DateTimeStartUTC);
                table.Parameters.Add(ParameterType.HashKey, swsSession.ExecutableHash);
                table.Parameters.Add(ParameterType.ExtendedProperties, swsSession.ExtendedProperties);
                table.Parameters.Add(ParameterType.SessionState, swsSession.State);
                table.Parameters.Add(ParameterType.SessionId, swsSession.Id);

                return table;
            }

            if (source is RunExecutableInNewSessionRequest runRequest)
            {
                table.Parameters.Add(ParameterType.CmdParameters, runRequest.CmdParameters);
                table.Parameters.Add(ParameterType.TrackId, runRequest.TrackId);
                table.Parameters.Add(ParameterType.AppPath, runRequest.ExecutablePath);
                table.Parameters.Add(ParameterType.LogonSessionId, runRequest.LogonSessionId);
                table.Parameters.Add(ParameterType.ContainerID, runRequest.ContainerId);
                table.Parameters.Add(ParameterType.CustomRules, runRequest.CustomRules);
                table.Parameters.Add(ParameterType.Elevated, runRequest.Elevated);
                table.Parameters.Add(ParameterType.MaxWeight, runRequest.MaxWeight);

                return table;
            }

           

            // A source of any other type, including null, leaves the table unchanged.
            return table;
        }

        /// <summary>
        /// Метод получения параметра.
        /// </summary>
        /// <typeparam name="T">Тип объекта получаемого из таблицы.</typeparam>
        /// <param name="table">Таблица параметров.</param>
        /// <param name="key">Ключ параметра.</param>
        public static T GetObject<T>(this MessageTable table, ParameterType key)
        {
            // The stored value is turned into text and parsed as JSON, so that text must already
            // be valid JSON; for example a stored 5 gives "5", which yields 5 when T is int, while
            // plain unquoted words would fail to parse.
            var value = table?.Parameters?[key.ToString()]?.ToString();
            return JsonConvert.DeserializeObject<T>(value);
        }

        /// <summary>
        /// Метод для получения объекта как строки.
        /// </summary>
        /// <param name="table">Таблица параметров.</param>
        /// <param name="key">Ключ параметра.</param>
        public static string GetString(this MessageTable table, ParameterType key)
        {
            // A null table, a null parameter map, a missing key and a null entry all end in the
            // empty string, since the Hashtable indexer returns null for an unknown key.
            if (table?.Parameters?[key.ToString()] is object value)
            {
                return value.ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Метод для сериализации таблицы параметров в строку.
        /// </summary>
        /// <param name="table">Таблица параметров.</param>
        public static string GetSerializeParameters(this MessageTable table)
        {
            // The whole table is written, so the text is an indented object with a single
            // Parameters property holding every entry.
            return JsonConvert.SerializeObject(table, Formatting.Indented);
        }
    }
}
