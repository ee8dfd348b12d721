/*
 * Carries the date for a date-based availability check behind IAvailableParameters; the date can
 * still be changed after construction.
 */
using System;

namespace Fenrazo.Applications.Shell.Attributes
{
    public class AvailableTemporalParameters : IAvailableParameters
    {
        public AvailableTemporalParameters(DateTime dateToCheck)
        {
            DateToCheck = dateToCheck;
        }

        public DateTime DateToCheck { get; set; }
    }
}
