using Fenrazo.Applications.Shell.Reports.Crystal;

namespace Fenrazo.Applications.Shell.Reports.Services
{
    /// <summary>
    /// Optional in the container: decides whether a declared report is offered.
    /// </summary>
    public interface IReportTypeService
    {
        /// <summary>
        /// False hides the report; null gives no opinion.
        /// </summary>
        bool? IsReportAvailable(DefinedReportAttribute report);
    }
}
