using System;
using System.Collections.Generic;

namespace Fenrazo.Applications.Shell.Reports.Crystal
{
    /// <summary>
    /// Decides whether a report applies to a period; named by DefinedReportAttribute.Validator.
    /// </summary>
    public interface IValidator
    {
        bool Validate(DateTime validFrom, DateTime validTo);
    }

    /// <summary>
    /// Lists the custom filters in force; a report with a CustomFilter is kept only when listed.
    /// </summary>
    public interface IRepostsListCustomFilters
    {
        IEnumerable<string> GetCustomFilters();
    }

    /// <summary>
    /// A filter control that checks its input before a report refresh.
    /// </summary>
    public interface IFilterValidator
    {
        bool IsInputValid();
    }

    public class ReportParameters
    {
        public DateTime DateStart { get; set; }

        public DateTime DateEnd { get; set; }
    }
}
