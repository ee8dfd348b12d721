namespace Fenrazo.Applications.Shell.Reports.Properties;

[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
{
    private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

    public override object this[string? propertyName]
    {
        get => global::Fenrazo.Applications.Framework.Configuration.GetApplicationSettingValue(propertyName, GetType()) ?? base[propertyName];
        set => base[propertyName] = value;
    }

    public static Settings Default => defaultInstance;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("Fenrazo.Applications*.dll")]
    public string AssemblyPathFilterMask => ((string)(this["AssemblyPathFilterMask"]));

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
    public global::System.Collections.Specialized.StringCollection ApplicationRejectReports => ((global::System.Collections.Specialized.StringCollection)(this["ApplicationRejectReports"]));

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("yyyy-MM-dd")]
    public string XmlDateFormat => ((string)(this["XmlDateFormat"]));

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("dd.MM.yyyy")]
    public string ShortDateFormat => ((string)(this["ShortDateFormat"]));
}
