// Stand-in for Firebase Remote Config (legacy API): the state of the last fetch.
namespace Firebase.RemoteConfig
{
    public class ConfigInfo
    {
        public FetchFailureReason LastFetchFailureReason { get; internal set; }
    }
}
