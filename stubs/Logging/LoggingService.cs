// Stand-in for the maker's logging service (GALREVAN.Framework.Logging); no job calls a member of it.
namespace GALREVAN.Framework.Logging;

public interface ILoggingService
{
}

public class LoggingService : ILoggingService
{
}
