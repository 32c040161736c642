// Stand-in for the ad service: the store imports its namespace and calls nothing in it.
namespace UnityEngine.Advertisements
{
    /// <summary>
    /// Stand-in for the ad service, which the store imports and does not call.
    /// </summary>
    public static class Advertisement
    {
    }
}
