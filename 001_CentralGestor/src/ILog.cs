/*
 * Contract for objects that expose their collected log lines as an array.
 */
namespace CentralGestor
{
    interface ILog
    {
        string[] GetLog();
    }
}
