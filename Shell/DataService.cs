using MenuModule.Services;

namespace Shell
{
    /// <summary>
    /// The shell's data service handed to the view models (they take it and use nothing of it).
    /// </summary>
    public class DataService : IDataService
    {
    }
}
