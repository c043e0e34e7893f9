/*
 * Holds one purchasable upgrade as four mutable values: the target it applies to, its current
 * level, the price of the next level and its type; UpgradesManager creates these and
 * UIWriterImpl.TryBuyUpgrade reads the price.
 */
namespace IdleCore
{
    public class Upgrade
    {
        int targetID;
        int level;
        Cash nextLevelCost;
        UpgradeType type;

        public Upgrade(int targetID, int level, Cash nextLevelCost, UpgradeType type)
        {
            this.targetID = targetID;
            this.level = level;
            this.nextLevelCost = nextLevelCost;
            this.type = type;
        }

        public int TargetID
        {
            get { return targetID; }
            set { targetID = value; }
        }

        public int Level
        {
            get { return level; }
            set { level = value; }
        }

        public Cash NextLevelCost
        {
            get { return nextLevelCost; }
            set { nextLevelCost = value; }
        }

        public UpgradeType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// A comparison of all four values kept apart from Equals, so collections that use default
        /// equality still compare by reference.
        /// </summary>
        public bool IsEqual(Upgrade info)
        {
            return targetID == info.TargetID && Level == info.Level && nextLevelCost == info.nextLevelCost && Type == info.type;
        }
    }
}
