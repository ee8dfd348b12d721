using Fenrazo.Applications.Framework;

namespace Fenrazo.Applications.Shell.WinForms.Properties;

[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
{
    private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

    static Settings()
    {
        if (Default.UserSettingsUpgradeNeeded)
        {
            Default.Upgrade();
            Default.UserSettingsUpgradeNeeded = false;
            Default.Save();
        }
    }

    public override object this[string? propertyName]
    {
        get => Configuration.GetApplicationSettingValue(propertyName, GetType()) ?? base[propertyName];
        set => base[propertyName] = value;
    }

    public static Settings Default => defaultInstance;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("False")]
    public bool LoginShowAdvancedOptionsCheck
    {
        get => ((bool)(this["LoginShowAdvancedOptionsCheck"]));
        set => this["LoginShowAdvancedOptionsCheck"] = value;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("True")]
    public bool UserSettingsUpgradeNeeded
    {
        get => ((bool)(this["UserSettingsUpgradeNeeded"]));
        set => this["UserSettingsUpgradeNeeded"] = value;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("0")]
    public int UserThemeColor
    {
        get => ((int)(this["UserThemeColor"]));
        set => this["UserThemeColor"] = value;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("0")]
    public int DefaultThemeColor => ((int)(this["DefaultThemeColor"]));

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("0")]
    public int CurrentThemeColor
    {
        get => ((int)(this["CurrentThemeColor"]));
        set => this["CurrentThemeColor"] = value;
    }
}
