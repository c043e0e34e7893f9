/*
 * Wires the whole core in the constructor, so each getter returns the same instance for the life
 * of the builder. Objects are made in dependency order: the progress and the definitions first,
 * then the buildings economy reader that the income calculator, the UI reader and the UI writer
 * share.
 */
namespace IdleCore
{
    /// <summary>
    /// Composition root of the core: one CurrentCycleProgress over the stored player data serves
    /// as the reader, writer and income management of every other part.
    /// </summary>
    public class CoreBuilder
    {
        private CoreEvents coreEvents;
        private UIReader uiReader;
        private UIWriter uiWriter;
        private UIDebug uiDebug;
        private ClockTriggerCore clockTriggerCore;

        public CoreBuilder(CoreEvents coreEvents)
        {
            this.coreEvents = coreEvents;

            var currentCycleProgress = new CurrentCycleProgress();
            var economyDefinitions = new EconomyDefinitionsImpl();
            var buildingsEconomyReader = new BuildingsEconomyReaderImpl(economyDefinitions, currentCycleProgress);
            // Three of the four arguments are the same progress object, each taken through a
            // different interface.
            var upgradesManager = new UpgradesManager(currentCycleProgress, currentCycleProgress, economyDefinitions, currentCycleProgress);
            var incomeCalculator = new IncomeCalculator(currentCycleProgress, buildingsEconomyReader);

            uiReader = new UIReaderImpl(currentCycleProgress, buildingsEconomyReader, upgradesManager);
            // Of the parts built here, only the writer is given coreEvents.
            uiWriter = new UIWriterImpl(currentCycleProgress, currentCycleProgress, buildingsEconomyReader, coreEvents);
            uiDebug = new UIDebugImpl();
            // The clock trigger reaches only the income calculator, through its
            // IncomeCalculatorTimeInvoker side.
            clockTriggerCore = new ClockTriggerCoreImpl(incomeCalculator);
        }

        public CoreEvents CoreEventsAccessor
        {
            get { return coreEvents; }
        }

        public UIReader GetUIReader()
        {
            return uiReader;
        }

        public UIWriter GetUIWriter()
        {
            return uiWriter;
        }

        public UIDebug GetUIDebug()
        {
            return uiDebug;
        }

        public ClockTriggerCore GetClockTriggerCore()
        {
            return clockTriggerCore;
        }
    }
}
