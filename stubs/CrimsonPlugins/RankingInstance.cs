// Stand-in for the sign-in and achievements service behind CrimsonPlugins: signs in locally and keeps
// the unlocked achievements.
using System;
using System.Collections.Generic;

namespace CrimsonPlugins
{
    public class RankingInstance
    {
        private readonly List<RCAchievement> unlockedAchievements = new List<RCAchievement>();

        public bool p_IsAuthenticated { get; private set; }

        public IReadOnlyList<RCAchievement> UnlockedAchievements => unlockedAchievements;

        public void Login()
        {
            p_IsAuthenticated = true;
        }

        public void AchievementUnlock(RCAchievement achievement)
        {
            if (!unlockedAchievements.Contains(achievement))
            {
                unlockedAchievements.Add(achievement);
            }
        }

        public void ShowAchievements()
        {
            Console.WriteLine($"Achievements: {string.Join(", ", unlockedAchievements)}");
        }
    }
}
