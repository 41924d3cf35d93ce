// Stand-in for Mono.Android's runtime helpers (not on this machine): Resource.designer.cs calls
// ResourceIdManager.UpdateIdValues, which has no ids to update here.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
