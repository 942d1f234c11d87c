namespace MenuModule.Services
{
    /// <summary>
    /// The shell's data service, handed to the view models by the container.
    /// </summary>
    public interface IDataService
    {
    }
}
