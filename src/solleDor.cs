/*
 * Declares log period and message kind enumerations, each numbered from zero.
 */
namespace solleDor
{
    public enum LogType {
        Daily,
        Weekly,
        Monthly,
        Annually
    }
    public enum MsgType {
        Unknown,
        Information,
        Warning,
        Error,
        Success
    }
}
