/*
 * Tests that run the built program under mono or drive MainForm directly. The first reads the
 * application log from its old end and checks the startup steps appear in order up to login. The
 * second copies the build output to a temp folder, compiles a startup module with two pre-login
 * services and an embedded unity.config, and checks that a failing service stops the start. The
 * last two drive MainForm with scripted dialogs through Ui, checking the close confirmation with
 * its stored setting and the rules for the operate date.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell;
using Fenrazo.Applications.Shell.Permissions;
using Fenrazo.Applications.Shell.Services;
using Unity;
using Xunit;
using ShellSettings = Fenrazo.Applications.Shell.Properties.Settings;

namespace Fenrazo.Applications.Tests
{
    public class StartTests
    {
        public StartTests()
        {
            TestModules.Ensure();
            // The culture is set to en-US so the English message texts below compare exactly.
            Configuration.SetupCulture("en-US");
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        [Fact]
        public void TheProgramStartsUpToTheLoginStep()
        {
            // The program is found two folders above the test output, in bin/Debug.
            var program = Path.GetFullPath(Path.Combine(Application.StartupPath, "..", "..", "bin", "Debug", "Fenrazo.Applications.exe"));
            var log = Path.Combine(Path.GetDirectoryName(Log.FileName), "Fenrazo.Applications.log");
            // The log's length before the run is remembered, so only text written by this run is
            // read; a missing log counts as 0.
            var before = File.Exists(log) ? new FileInfo(log).Length : 0;
            // The program path is quoted so a path with spaces stays one argument to mono.
            var start = new ProcessStartInfo("mono", "\"" + program + "\"") { UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(program) };
            using (var process = Process.Start(start))
            {
                try
                {
                    var text = string.Empty;
                    // This waits up to 600 × 100 ms = 60 seconds for the login step.
                    for (var i = 0; i < 600 && !text.Contains("Run login startup service"); i++)
                    {
                        Thread.Sleep(100);
                        // FileShare.ReadWrite lets the open succeed while the running program
                        // still has the log open for writing.
                        using (var reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                        {
                            reader.BaseStream.Seek(before, SeekOrigin.Begin);
                            text = reader.ReadToEnd();
                        }
                    }
                    var steps = new[] { "Displaying splash screen", "Configuring application components", "Displaying main application form", "Initializing database connection", "Run login startup service" };
                    // IndexOf gives -1 for a missing step, which the next assertion rejects.
                    // Comparing against the sorted positions then checks that the steps appear in
                    // the listed order.
                    var positions = steps.Select(step => text.IndexOf(step, StringComparison.Ordinal)).ToList();
                    Assert.DoesNotContain(-1, positions);
                    Assert.Equal(positions.OrderBy(p => p), positions);
                    // The program must still be running at the login step.
                    Assert.False(process.HasExited);
                }
                finally
                {
                    // The process is killed in the finally, so it does not outlive a failed
                    // assertion.
                    process.Kill();
                }
            }
        }

        /// <summary>
        /// Both services run before login. Failing has priority 1, writes its marker file and
        /// returns false; Later has priority 2 and writes a second marker.
        /// </summary>
        private const string StartupModule = @"
using System.IO;
using Fenrazo.Applications.Shell.Services;
namespace StartupModule
{
    public class Failing : AbstractStartupService
    {
        public override StartupOrder Order { get { return StartupOrder.PreLogin; } }
        public override int Priority { get { return 1; } }
        public override bool Run() { File.WriteAllText(""failing.ran"", """"); return false; }
    }
    public class Later : AbstractStartupService
    {
        public override StartupOrder Order { get { return StartupOrder.PreLogin; } }
        public override int Priority { get { return 2; } }
        public override bool Run() { File.WriteAllText(""later.ran"", """"); return true; }
    }
}";

        /// <summary>
        /// Later is registered before Failing, so the run order must come from Priority, not from
        /// registration order.
        /// </summary>
        private const string StartupModuleConfig = @"<configuration>
  <configSections><section name=""unity"" type=""System.Configuration.IgnoreSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"" /></configSections>
  <unity>
    <assembly name=""Fenrazo.Applications.Shell.Startup"" />
    <namespace name=""StartupModule"" />
    <container>
      <register type=""Fenrazo.Applications.Shell.Services.IStartupService, Fenrazo.Applications.Shell"" mapTo=""Later"" name=""later"" />
      <register type=""Fenrazo.Applications.Shell.Services.IStartupService, Fenrazo.Applications.Shell"" mapTo=""Failing"" name=""failing"" />
    </container>
  </unity>
</configuration>";

        [Fact]
        public void APreLoginServiceThatFailsEndsTheStartBeforeLaterOnes()
        {
            var source = Path.GetFullPath(Path.Combine(Application.StartupPath, "..", "..", "bin", "Debug"));
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (var file in Directory.GetFiles(source))
            {
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            }
            File.WriteAllText(Path.Combine(folder, "unity.config"), StartupModuleConfig);
            // The module is compiled into the temp folder against the copied Shell assembly, under
            // the assembly name that the config's assembly element names.
            var parameters = new System.CodeDom.Compiler.CompilerParameters(new[] { "System.dll", Path.Combine(folder, "Fenrazo.Applications.Shell.dll") }, Path.Combine(folder, "Fenrazo.Applications.Shell.Startup.dll"));
            // The config is embedded as the unity.config resource, the form in which the host
            // reads module configuration.
            parameters.EmbeddedResources.Add(Path.Combine(folder, "unity.config"));
            Assert.Empty(new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(parameters, StartupModule).Errors);
            try
            {
                // With the working directory set to the temp folder, the marker files land there.
                using (var process = Process.Start(new ProcessStartInfo("mono", "Fenrazo.Applications.exe") { UseShellExecute = false, WorkingDirectory = folder }))
                {
                    // The program is expected to exit on its own within 60 seconds after the
                    // failure.
                    Assert.True(process.WaitForExit(60000));
                }
                Assert.True(File.Exists(Path.Combine(folder, "failing.ran")));
                // Later's marker is missing because the failure ended the start before it ran.
                Assert.False(File.Exists(Path.Combine(folder, "later.ran")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ExitAsksAndDontShowAgainIsStored()
        {
            // The setting is forced on, so closing asks for confirmation.
            ShellSettings.Default.ConfirmAppClose = true;
            using (var form = new MainForm())
            using (var ui = new Ui().On<MessageForm>(f =>
            {
                // The dialog checks the question, ticks "don't show again" and cancels.
                ui_Messages(f);
                Ui.All<CheckBox>(f).Single().Checked = true;
                Ui.Click(f, "Cancel");
            }))
            {
                form.Show();
                form.Close();
                // Cancel keeps the form open, but the ticked box has already turned the setting
                // off.
                Assert.True(form.Visible);
                Assert.False(ShellSettings.Default.ConfirmAppClose);
                // With the setting off, the second Close does not ask.
                form.Close();
                Assert.True(form.IsDisposed || !form.Visible);
            }
            // The setting is restored and saved because settings are shared across runs.
            ShellSettings.Default.ConfirmAppClose = true;
            ShellSettings.Default.Save();
        }

        private static void ui_Messages(MessageForm form)
        {
            Assert.Equal("Do you want to close the application?", form.MessageLabel.Text);
        }

        [Fact]
        public void OperateDateMustNotBeFutureAndMustHaveAContract()
        {
            FrameworkTests.UseTestDatabase();
            var today = DateTime.Today;
            ((IUnityContainer)Host.Container).RegisterType<IStatusProvider, StatusProvider>();
            Thread.CurrentPrincipal = new UserPrincipal(1, "admin", null) { OperateDate = today };
            // The only contract runs from 10 to 5 days before today.
            FrameworkTests.Execute("DELETE FROM contracts; INSERT INTO contracts (contract_no, valid_from, valid_to) VALUES ('T-1', @from, @to)", "from", today.AddDays(-10), "to", today.AddDays(-5));
            try
            {
                using (var form = new MainForm())
                using (var ui = new Ui().Answer("OK").Answer("OK"))
                {
                    form.Show();
                    // Configure loads the operate date, which starts at the principal's
                    // OperateDate.
                    form.Configure();
                    var editor = Field<DataEditor>(form, "dataEditorOperateDate");
                    Assert.Equal(today, editor.Value);
                    // A future date is refused with the first message, and the value stays today.
                    editor.Value = today.AddDays(1);
                    Assert.Equal(today, editor.Value);
                    // Twenty days back lies before the contract, which gives the second message.
                    editor.Value = today.AddDays(-20);
                    // Seven days back falls inside the contract and is kept without a message.
                    editor.Value = today.AddDays(-7);
                    Assert.Equal(new[] { "The operate date cannot be later than today.", "There is no valid contract for this operate date." }, ui.Messages);
                    Assert.Equal(today.AddDays(-7), editor.Value);
                }
            }
            finally
            {
                // The contracts table is emptied again even if an assertion failed.
                FrameworkTests.Execute("DELETE FROM contracts");
            }
        }
    }
}
