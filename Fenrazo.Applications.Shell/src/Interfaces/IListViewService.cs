/*
 * Describes a list source: its name, report title and file name, entity type, the column set, and
 * a bindable view built for optional filters.
 */
using Fenrazo.Applications.Shell.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Fenrazo.Applications.Shell.Interfaces
{
    public interface IListViewService
    {
        string Name { get; }
        string ReportTitle { get; }
        string ReportFilename { get; }
        Type EntityType { get; }
        bool UpdateTitleOnLoad { get; }
        ColumnDescription[] ListColumns();
        /// <summary>
        /// IBindingListView is the System.ComponentModel list interface that adds sorting and
        /// filtering to binding.
        /// </summary>
        IBindingListView List(FiltersCollection filter = null);
    }
}
