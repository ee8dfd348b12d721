using Fenrazo.Applications.Framework;

namespace Fenrazo.Applications.Shell.Properties;

[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
{
    private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

    public override object this[string? propertyName]
    {
        get => Configuration.GetApplicationSettingValue(propertyName, GetType()) ?? base[propertyName];
        set => base[propertyName] = value;
    }

    public static Settings Default => defaultInstance;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("True")]
    public bool ConfirmAppClose
    {
        get => ((bool)(this["ConfirmAppClose"]));
        set => this["ConfirmAppClose"] = value;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("en-US")]
    public string ApplicationCulture => ((string)(this["ApplicationCulture"]));

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("800")]
    public int MonitorSizeMinimumWidth => ((int)(this["MonitorSizeMinimumWidth"]));

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("600")]
    public int MonitorSizeMinimumHeight => ((int)(this["MonitorSizeMinimumHeight"]));

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("Fenrazo.Applications.Shell.WinForms.dll")]
    public string UnityContainerInitializerFilter => ((string)(this["UnityContainerInitializerFilter"]));

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("Fenrazo.Applications.Shell.???????.dll")]
    public string UnityContainerLoaderFilter => ((string)(this["UnityContainerLoaderFilter"]));

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("True")]
    public bool BlockApplicationWhenContractExpires => ((bool)(this["BlockApplicationWhenContractExpires"]));

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("UserGuide.pdf")]
    public string UserGuideFileName => ((string)(this["UserGuideFileName"]));

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("False")]
    public bool ApplicationIsOnlineEnabled => ((bool)(this["ApplicationIsOnlineEnabled"]));

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("")]
    public string OnlinePortalUrl
    {
        get => ((string)(this["OnlinePortalUrl"]));
        set => this["OnlinePortalUrl"] = value;
    }
}
