// Stand-in for Prism 4's IEventAggregator and EventAggregator (Microsoft.Practices.Prism.Events).
// The program only takes it as a constructor parameter and passes it along; no event is published.
namespace Microsoft.Practices.Prism.Events
{
    public interface IEventAggregator
    {
    }

    public class EventAggregator : IEventAggregator
    {
    }
}
