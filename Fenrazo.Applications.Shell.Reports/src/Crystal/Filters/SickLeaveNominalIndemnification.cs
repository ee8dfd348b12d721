/*
 * Month/year report filter that adds a drop-down for the declaration type, initial or
 * rectificative. The first constructor builds a two-row table of localized names and integer
 * values, makes it the editor's list, and binds the editor's Text to the Value column. The second
 * constructor also sets both inherited pickers to the first day of the given month.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.Reports.Properties;

namespace Fenrazo.Applications.Shell.Reports.Crystal.Filters
{
    public partial class SickLeaveNominalIndemnification : MonthYearFilterControl
    {
        /// <summary>
        /// These numbers are what the Value column stores, 0 and 1.
        /// </summary>
        public enum DeclarationType
        {
            Initial=0, 
            Rectificative=1
        }

        /// <summary>
        /// Locale follows the application culture, so the table's string comparisons match the
        /// interface.
        /// </summary>
        private readonly DataTable definitionTypesDataTable = new DataTable("DefinitionTypes") { Locale = Fenrazo.Applications.Framework.Configuration.ApplicationCultureInfo };

        public SickLeaveNominalIndemnification()
        {
            InitializeComponent();

            // Runs after InitializeComponent so the localized label text replaces the designer's
            // text.
            LocalizeComponents();

            definitionTypesDataTable.Columns.Add("Name");
            definitionTypesDataTable.Columns.Add("Value");

            definitionTypesDataTable.Rows.Add(new object[] { Resources.Filter_Initial, (int)DeclarationType.Initial });
            definitionTypesDataTable.Rows.Add(new object[] { Resources.Filter_Rectificative, (int)DeclarationType.Rectificative });

            dataEditorDeclarationType.ListDataSource = definitionTypesDataTable;
            dataEditorDeclarationType.ListDisplayMember = "Name";
            dataEditorDeclarationType.ListValueMember = "Value";
            dataEditorDeclarationType.DataBindings.Add("Text", definitionTypesDataTable, "Value");
        }

        public SickLeaveNominalIndemnification(int Year, int Month)
            : this()
        {
            // Day 1 is fixed, so any valid month works. A month of 0 or 13 makes the DateTime
            // constructor throw.
            var date = new DateTime(Year, Month, 1);

            dateTimePickerMonth.Value = date.Date;
            dateTimePickerYear.Value = date.Date;
        }

        private void LocalizeComponents()
        {
            dataLabelDeclType.Text = Resources.Filter_Declaration;
        }
    }
}
