// Stand-in for the analytics plug-in's namespace, which GAEvents imports and does not use.
namespace GoogleAnalytics {
    public class Tracker {
    }
}
