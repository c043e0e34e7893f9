/*
 * The entry point that ClockTriggerCoreImpl calls with the current time on each trigger.
 */
using System;

namespace IdleCore
{
    public interface IncomeCalculatorTimeInvoker
    {
        void CalculationChooser(DateTime currentTime);
    }
}
