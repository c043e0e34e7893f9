/*
 * Turns each core trigger into one CalculationChooser call on the income calculator, passing
 * CrimsonDate.UtcNow as the time of that trigger.
 */
namespace IdleCore
{
    class ClockTriggerCoreImpl :
        ClockTriggerCore
    {
        private IncomeCalculatorTimeInvoker incomeCalculatorTimeInvoker;

        public ClockTriggerCoreImpl(IncomeCalculatorTimeInvoker incomeCalculatorTimeInvoker)
        {
            this.incomeCalculatorTimeInvoker = incomeCalculatorTimeInvoker;
        }

        public void TriggerCore()
        {
            incomeCalculatorTimeInvoker.CalculationChooser(CrimsonDate.UtcNow);
        }
    }
}
