// Stand-in for Firebase Remote Config (legacy API): why the last fetch failed.
namespace Firebase.RemoteConfig
{
    public enum FetchFailureReason
    {
        Invalid,
        Throttled,
        Error,
    }
}
