/*
 * Declares the tutorial milestone events for analytics. Milestone is a generic base that each
 * event class closes over itself. Calling LogEvent on an event class passes the inherited category
 * name and that class's action name to Analytics.LogEvent. Most tutorial steps come as a Started
 * and Ended pair, some with an Opened event between them, and one separate event marks a skip.
 */
namespace SelbeDor
{
    /// <summary>
    /// Tutorial milestones: each class names one event, logged with no label or data.
    /// </summary>
    public class Milestones : CA.AnalyticsCategory<Milestones>
    {
        /// <summary>
        /// Generic over the event class itself, so statics declared in the generic base are
        /// separate for each closed type, which gives each event the name that LogEvent reads.
        /// </summary>
        public class Milestone<TMilestone> : AnalyticsAction<TMilestone>
        {
            public static void LogEvent()
            {
                // Only the category and action are sent, so two calls for the same event cannot be
                // told apart in the log.
                Analytics.LogEvent(CategoryName, ActionName);
            }
        }

        /// <summary>
        /// A call reads TutorialBuyPlaneStarted.LogEvent(); the event classes add no members of
        /// their own.
        /// </summary>
        public class TutorialBuyPlaneStarted : Milestone<TutorialBuyPlaneStarted> { }
        public class TutorialBuyPlaneEnded : Milestone<TutorialBuyPlaneEnded> { }
        public class TutorialUpgradePlaneStarted : Milestone<TutorialUpgradePlaneStarted> { }
        public class TutorialUpgradePlaneEnded : Milestone<TutorialUpgradePlaneEnded> { }
        public class TutorialResearchesStarted : Milestone<TutorialResearchesStarted> { }
        /// <summary>
        /// The Opened events cover a tab or popup the step asks the player to open, between its
        /// Started and Ended events.
        /// </summary>
        public class TutorialResearchesTabOpened : Milestone<TutorialResearchesTabOpened> { }
        public class TutorialResearchesEnded : Milestone<TutorialResearchesEnded> { }
        public class TutorialSpeedupStarted : Milestone<TutorialSpeedupStarted> { }
        public class TutorialSpeedupPopupOpened : Milestone<TutorialSpeedupPopupOpened> { }
        public class TutorialSpeedupEnded : Milestone<TutorialSpeedupEnded> { }
        public class TutorialFortuneWheelStarted : Milestone<TutorialFortuneWheelStarted> { }
        public class TutorialFortuneWheelTabOpened : Milestone<TutorialFortuneWheelTabOpened> { }
        public class TutorialFortuneWheelEnded : Milestone<TutorialFortuneWheelEnded> { }
        public class TutorialStoreStarted : Milestone<TutorialStoreStarted> { }
        public class TutorialStoreShopTabOpened : Milestone<TutorialStoreShopTabOpened> { }
        public class TutorialStoreEnded : Milestone<TutorialStoreEnded> { }
        public class TutorialResetStarted : Milestone<TutorialResetStarted> { }
        public class TutorialResetTabOpened : Milestone<TutorialResetTabOpened> { }
        public class TutorialResetEnded : Milestone<TutorialResetEnded> { }
        public class TutorialAdvanceStarted : Milestone<TutorialAdvanceStarted> { }
        public class TutorialAdvanceEnded : Milestone<TutorialAdvanceEnded> { }
        public class TutorialEndingStarted : Milestone<TutorialEndingStarted> { }
        public class TutorialEndingEnded : Milestone<TutorialEndingEnded> { }
        /// <summary>
        /// The only event that stands outside a Started and Ended pair.
        /// </summary>
        public class TutorialSkippedByUser : Milestone<TutorialSkippedByUser> { }
    }
}
