/*
 * Builds the list of reports the shell can offer for a date range. Assemblies in the startup
 * folder are loaded and read for assembly-level DefinedReportAttribute entries. Each entry must
 * pass an optional validator, an optional custom filter, an optional report type service and a
 * reject list from settings, then a validity-range overlap test. Entries that pass are returned
 * sorted by name. Names and dates missing from the attribute are read from a throwaway report
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Fenrazo.Applications.Shell.Reports.Crystal;
using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.Reports.Services;
using Fenrazo.Applications.Shell.Reports.Properties;

namespace Fenrazo.Applications.Shell.Reports
{
    public static class Configuration
    {
        /// <summary>
        /// Flat copy of one report's listing data: attribute values, or instance values when the
        /// attribute gives no name.
        /// </summary>
        public struct ReportIdentification
        {
            public Type ReportClass;
            public string ReportName;
            public string ReportDescription;
            public DateTime ValidFrom;
            public DateTime? ValidTo;
            public int? ReportSource;
        }

        /// <summary>
        /// validFrom and validTo bound the requested period; the result is a new list each call,
        /// empty when the startup folder is missing or nothing qualifies.
        /// </summary>
        public static IList<ReportIdentification> GetSortedList(DateTime validFrom, DateTime validTo)
        {
            List<ReportIdentification> list = new List<ReportIdentification>();

            DirectoryInfo info = new DirectoryInfo(Application.StartupPath);
            if (info.Exists)
            {
                // The mask comes from settings; the assembly running this code is excluded by full
                // path so it is not scanned as a report source.
                IEnumerable<FileInfo> fis = info.GetFiles(Settings.Default.AssemblyPathFilterMask).Where(f => f.FullName != Assembly.GetExecutingAssembly().Location);
                foreach (FileInfo fi in fis)
                {
                    try
                    {
                        // Only the two exception types below are caught per file; any other
                        // exception, including the configuration error thrown further down, ends
                        // the whole listing.
                        Assembly assembly = Assembly.LoadFrom(fi.FullName);
                        // Reports are declared at assembly level, so one assembly may yield
                        // several entries.
                        DefinedReportAttribute[] reportAttrs = (DefinedReportAttribute[])assembly.GetCustomAttributes(typeof(DefinedReportAttribute), true);
                        foreach (DefinedReportAttribute repattr in reportAttrs)
                        {
                            // Every check below can only clear this flag, and all of them still
                            // run after it is cleared, so validators and filters are created for
                            // every entry.
                            bool isValid = true;

                            // checking validator
                            if (repattr.Validator != null)
                            {
                                // The validator type is created through its public parameterless
                                // constructor and cast to IValidator; it receives the same
                                // requested range as this method.
                                IValidator vi = (IValidator)Activator.CreateInstance(repattr.Validator);
                                if (!vi.Validate(validFrom, validTo))
                                    isValid = false;
                            }

                            // checking for custom filter
                            if (repattr.CustomFilter != null)
                            {
                                // A custom filter value without a filter type name is a
                                // configuration error for the whole listing, not just this entry.
                                if (string.IsNullOrEmpty(repattr.CustomFilterTypeName))
                                {
                                    throw new ConfigurationErrorsException("Trebuie setat atributul 'CustomFilterTypeName' pentru DefinedReport in cazull in care aveti un filtru custom 'CustomFilter'");
                                }

                                // The filter type is looked up by name only inside the report's
                                // own assembly, not across loaded assemblies.
                                Type customFilterType = assembly.GetType(repattr.CustomFilterTypeName);
                                IRepostsListCustomFilters customFilterImpl = (IRepostsListCustomFilters)Activator.CreateInstance(customFilterType);
                                var customFilters = customFilterImpl.GetCustomFilters();

                                // The entry stays only if its CustomFilter equals one of the
                                // returned values; an empty filter list hides it.
                                if (!customFilters.Any(filter => repattr.CustomFilter == filter))
                                    isValid = false;
                            }


                            // checking if report is available via 'IReportTypeService' service
                            var reportTypeService = Host.Container.SafeResolve<IReportTypeService>();
                            // When no service is resolved this check is skipped entirely.
                            if (reportTypeService != null)
                            {
                                var isReportValid = reportTypeService.IsReportAvailable(repattr);
                                // A null answer means no opinion; only an explicit false hides the
                                // report.
                                if (isReportValid.HasValue && !isReportValid.Value)
                                    isValid = false;
                            }


                            // checking if report is rejected
                            StringCollection rejectReports = Settings.Default.ApplicationRejectReports;
                            // A null collection means no reject list is configured.
                            if (rejectReports != null)
                            {
                                // A name in the configured reject list hides the report. A report
                                // without an attribute name is matched below, once its name is read.
                                if (rejectReports.Contains(repattr.ReportName))
                                {
                                    isValid = false;
                                }
                            }


                            // good we have a candidate
                            if (isValid)
                            {
                                // ReportSource always comes from the attribute, even when the
                                // other fields are later replaced from an instance.
                                var reportData = new ReportIdentification
                                {
                                    ReportClass = repattr.Class,
                                    ReportName = repattr.ReportName,
                                    ReportDescription = repattr.ReportDescription,
                                    ValidFrom = repattr.ValidFrom,
                                    ValidTo = repattr.ValidTo,
                                    ReportSource = repattr.ReportSource
                                };

                                // Only a missing name triggers this; the instance then overrides
                                // the name, description and both validity dates, and is disposed
                                // right after they are read.
                                if (reportData.ReportName == null)
                                {
                                    using (BaseReport reportInstance = (BaseReport)Activator.CreateInstance(repattr.Class))
                                    {
                                        reportData.ReportName = reportInstance.ReportName;
                                        reportData.ReportDescription = reportInstance.ReportDescription;
                                        reportData.ValidFrom = reportInstance.ValidFrom;
                                        reportData.ValidTo = reportInstance.ValidTo;
                                    }
                                }

                                // final validation 
                                if (reportData.ValidFrom <= validTo && !(rejectReports != null && rejectReports.Contains(reportData.ReportName)))
                                {
                                    // Keeps reports whose validity overlaps the requested range.
                                    // Example: requested days 10 to 20; a report valid from day 15
                                    // to 30 passes both tests, one valid from day 1 to 9 fails
                                    // here, one starting on day 21 already failed the test above,
                                    // and one with no end day passes if it starts by day 20.
                                    if ((reportData.ValidTo.HasValue && reportData.ValidTo.Value >= validFrom) || !reportData.ValidTo.HasValue)
                                    {
                                        list.Add(reportData);
                                    }
                                }

                            }

                        }
                    }

                    catch (BadImageFormatException bife)
                    {
                        // Files that match the mask but are not loadable assemblies are logged and
                        // skipped, and scanning continues.
                        Log.WriteError(bife);
                    }

                    catch (ReflectionTypeLoadException refTypeLoadEx)
                    {
                        // An assembly whose types fail to load is logged and skipped.
                        Log.WriteError(refTypeLoadEx);
                    }
                }
            }

            // Sorting uses the current culture without case, so "alpha" and "Alpha" rank together;
            // a null name sorts before any other name.
            list.Sort((x, y) => String.Compare(x.ReportName, y.ReportName, StringComparison.CurrentCultureIgnoreCase));

            return list;
        }
    }
}
