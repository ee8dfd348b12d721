/*
 * Assembly-level attribute, repeatable, that describes one report to the shell: its class, name,
 * description, source, optional custom filter, validator type and the period in which it is valid.
 * The validity dates are written as strings and parsed into ValidFrom and ValidTo as they are set.
 * Parsing tries the XML date format first and then the short date format, both under the invariant
 * culture.
 */
using System;
using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.Reports.Properties;
using System.Globalization;

namespace Fenrazo.Applications.Shell.Reports.Crystal
{
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true, Inherited = true)]
  public class DefinedReportAttribute : Attribute
  {
    public DefinedReportAttribute()
    {
        // Any usage that does not name ReportSource keeps -1.
        ReportSource = -1;
    }

    public string CustomFilterTypeName { get; set; }

    public string CustomFilter { get; set; }

    public Type Class { get; set; }

    public int ReportSource { get; set; }

    public string ReportName { get; set; }

    public string ReportDescription
    {
        get;
        set;
    }

    public DateTime ValidFrom { get; set; }

    public string ValidFromString
    {
      get
      {
        return validFromString;
      }
      set
      {
        validFromString = value;

        DateTime result;

        // The text is trimmed and first tried against XmlDateFormat. If that fails it must match
        // ShortDateFormat, or ParseExact throws while the attribute's named arguments are being
        // applied.
        if (DateTime.TryParseExact(value.Trim(), Settings.Default.XmlDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
        {
          ValidFrom = result;
        }
        else
        {
          ValidFrom = DateTime.ParseExact(value.Trim(), Settings.Default.ShortDateFormat, CultureInfo.InvariantCulture);
        }
      }
    }

    public DateTime? ValidTo { get; set; }

    public string ValidToString
    {
      get
      {
        return validToString;
      }
      set
      {
        validToString = value;

        // Empty or null means no end date. The raw text is still kept for the getter.
        if (string.IsNullOrEmpty(value))
        {
          ValidTo = null;
        }
        else
        {
          DateTime result;

          if (DateTime.TryParseExact(value.Trim(), Settings.Default.XmlDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
          {
            ValidTo = result;
          }
          else
          {
            ValidTo = DateTime.ParseExact(value.Trim(), Settings.Default.ShortDateFormat, CultureInfo.InvariantCulture);
          }
        }
      }
    }

    public Type Validator
    {
      get
      {
        return validator;
      }
      set
      {
        try
        {
          validator = value;
        }
        catch (Exception exc)
        {
          Log.WriteError(exc);

          validator = null;
        }
      }
    }

    public string ReportReportingTypeString
    {
        get { return reportReportingTypeString; }
        set { reportReportingTypeString = value; }
    }

    private string validFromString;
    private string validToString;
    private Type validator;
    /// <summary>
    /// Stays "0" unless a usage sets it.
    /// </summary>
    private string reportReportingTypeString = "0";
  }
}
