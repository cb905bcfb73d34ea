/*
 * Thin static pass-throughs to Newtonsoft.Json's JsonConvert: one deserializes a JSON string into
 * T, and two serialize an object, with or without a Formatting choice.
 */
using Newtonsoft.Json;

namespace SwsCommon.Utils
{
  public static class JsonWrapper
  {
    public static T DeserializeObject<T>(string json) => JsonConvert.DeserializeObject<T>(json);
    public static string SerializeObject(object source, Formatting formatting) => JsonConvert.SerializeObject(source, formatting);
    public static string SerializeObject(object source) => JsonConvert.SerializeObject(source);
  }
}
