// Stand-in for the Trail SDK (not to be had here): the game imports its namespace and uses nothing.
namespace Trail
{
    /// <summary>The namespace needs a type to exist; the game calls nothing of the SDK.</summary>
    public static class SDKPlaceholder { }
}
