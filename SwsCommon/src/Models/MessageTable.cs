using System.Collections;
using Newtonsoft.Json;

namespace SwsCommon.Models

{
    /// <summary>
    /// Информационная таблица, как контейнер для сериализуемых данных
    /// </summary>
    public class MessageTable
    {
        /// <summary>
        /// Ключ - тип параметра, значение - сериализованный объект параметра
        /// </summary>
        [JsonProperty]
        public Hashtable Parameters { get; set; }
        public MessageTable()
        {
            // Starts empty so the GetTable extension can add entries straight away without a null
            // check.
            Parameters = new Hashtable();
        }
    }
}
