// Stand-in for the sign-in and achievements service behind CrimsonPlugins.
namespace CrimsonPlugins
{
    public class RankingCloudAdapter : Singleton<RankingCloudAdapter>
    {
        public RankingInstance p_rankingInstance { get; } = new RankingInstance();
    }
}
