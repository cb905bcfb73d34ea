/*
 * Describes an event as a numeric type code plus positional string parameters.
 */
namespace EventSnsWrapper.Abstractions
{
    public interface ISnsEvent
    {
         ushort CountParameters { get; }

         string[] Parameters { get; }

         uint EventType { get; }
    }
}
