/*
 * Gives this namespace its own logger type by deriving from LoggerSingleton with itself as the
 * type argument, adding no members.
 */
namespace Zenmetor.AsyncNetworking
{
    public class Logger : LoggerSingleton<Logger>
    {
    }
}
