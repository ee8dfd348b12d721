/*
 * Tests for the shell: Unity configuration loading, how MainForm arranges features into menus and
 * the toolbar, how list-view controllers turn service methods marked with ActionMethod into
 * buttons and run them, publish/subscribe delivery, and fallbacks in string localization. The
 * nested types supply a sample item with column attributes, a list-view service that records each
 * call in a static list, a stub feature whose availability comes from an optional behavior, and a
 * helper that reads private form fields by reflection so the built menus can be inspected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Framework.Attributes;
using Fenrazo.Applications.Shell;
using Fenrazo.Applications.Shell.Attributes;
using Fenrazo.Applications.Shell.Controllers;
using Fenrazo.Applications.Shell.Enums;
using Fenrazo.Applications.Shell.Features;
using Fenrazo.Applications.Shell.Interfaces;
using Fenrazo.Applications.Shell.Notifications;
using Fenrazo.Applications.Shell.Permissions;
using Fenrazo.Applications.Shell.Services;
using Fenrazo.Applications.Shell.WinForms.ListViews;
using Unity;
using Xunit;

namespace Fenrazo.Applications.Tests
{
    public class ShellTests
    {
        public ShellTests()
        {
            TestModules.Ensure();
        }

        /// <summary>
        /// The embedded unity.config is expected to map IGreeter to Greeter twice: unnamed with a
        /// new instance per resolve, and under "named" as one shared instance.
        /// </summary>
        public interface IGreeter { }
        public class Greeter : IGreeter { }

        public class Item
        {
            /// <summary>
            /// Order puts Name first and Id second in the grid, and Width sets Id's column to 60.
            /// </summary>
            [ColumnLocalization(Order = 1, Width = 60)]
            public int Id { get; set; }

            [ColumnLocalization(Order = 0)]
            public string Name { get; set; }
        }

        /// <summary>
        /// Its Name "items" matches the name under which the test registers it.
        /// </summary>
        public class ItemsService : AbstractListViewService<Item>
        {
            /// <summary>
            /// Items and Calls are static and shared by all instances; the action test clears Calls
            /// before it starts.
            /// </summary>
            public static readonly List<Item> Items = new List<Item> { new Item { Id = 1, Name = "one" }, new Item { Id = 2, Name = "two" } };
            public static readonly List<string> Calls = new List<string>();

            public override string Name { get { return "items"; } }
            public override string ReportTitle { get { return "Items"; } }
            public override string ReportFilename { get { return "items"; } }

            public override IBindingListView List(FiltersCollection filter = null)
            {
                // A null filter and a filter without an item both mean no item. Otherwise only Ids
                // at or above the selected one are listed; for example, selecting Id 2 lists only
                // Id 2.
                var item = filter?[ItemFilterEnum.Item] as Item;
                Calls.Add("List " + (item == null ? "-" : item.Name));
                return Items.Where(i => item == null || i.Id >= item.Id).AsQueryable().ToBindingListView();
            }

            /// <summary>
            /// Buttons are expected to follow Group and then Order: purge in group 0, then add at
            /// order 1 and rename at order 2. IsDefault marks rename as the default action.
            /// </summary>
            [ActionMethod(UnqiueName = "rename", Group = 1, Order = 2, IsDefault = true)]
            public bool Rename(Item item, FiltersCollection filters)
            {
                Calls.Add("Rename " + item.Name);
                return true;
            }

            [ActionMethod(UnqiueName = "add", Group = 1, Order = 1)]
            public void Add()
            {
                Calls.Add("Add");
            }

            /// <summary>
            /// The principal in the action test lacks "Purge", so this button is expected to be
            /// disabled.
            /// </summary>
            [ActionMethod(UnqiueName = "purge", Group = 0)]
            [ActionPermission("Purge")]
            public void Purge()
            {
                Calls.Add("Purge");
            }
        }

        /// <summary>
        /// The parameters carry nothing; the test only checks that the controller keeps the same
        /// instance.
        /// </summary>
        private sealed class Parameters : IScreenControllerParameters
        {
        }

        /// <summary>
        /// A stub feature: its menu and tool items and its behavior come from the test, and its
        /// screen methods do nothing.
        /// </summary>
        private sealed class Feature : IShellFeature
        {
            public ShellMenuItem MenuItem { get; set; }
            public ShellToolItem ToolItem { get; set; }
            public IShellFeatureBehavior Behavior { get; set; }
            public ScreenStyle ScreenStyle { get { return ScreenStyle.ModalDialog; } }
            public IScreenController ShowChildForm(Form mdiParent) { return null; }
            public void ShowDialog(IWin32Window owner) { }
        }

        /// <summary>
        /// IsAvailable returning false is expected to hide the feature's menu entry.
        /// </summary>
        private sealed class Unavailable : IShellFeatureBehavior
        {
            public bool IsAvailable() { return false; }
        }

        /// <summary>
        /// GetField returns null for an unknown or non-instance name, and the following GetValue
        /// call then throws NullReferenceException.
        /// </summary>
        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        [Fact]
        public void HostConfigRegistersTheModuleAndItsTypes()
        {
            var configuration = Configuration.GetEmbeddedConfiguration(GetType().Assembly, "unity.config");
            // The loaded module's assembly name is recorded in LoadedModuleAssemblies;
            // ConfigureContainer then applies the registrations.
            HostConfig.LoadModules(configuration, Configuration.LoadedModuleAssemblies, "Fenrazo.Applications.Tests");
            HostConfig.ConfigureContainer(configuration);
            // The extracted file is no longer read once the container is configured, so it is
            // deleted here.
            System.IO.File.Delete(configuration.FilePath);

            Assert.Contains("Fenrazo.Applications.Tests", Configuration.LoadedModuleAssemblies);
            // The module assembly is resolvable under its own name as an Assembly.
            Assert.Same(GetType().Assembly, Host.Container.SafeResolve<Assembly>("Fenrazo.Applications.Tests"));
            Assert.IsType<Greeter>(Host.Container.Resolve<IGreeter>());
            Assert.NotSame(Host.Container.Resolve<IGreeter>(), Host.Container.Resolve<IGreeter>());
            Assert.Same(Host.Container.Resolve<IGreeter>("named"), Host.Container.Resolve<IGreeter>("named"));
            // SafeResolve gives null for an unregistered name instead of throwing.
            Assert.Null(Host.Container.SafeResolve<IGreeter>("missing"));
        }

        [Fact]
        public void MainFormGroupsFeaturesAndHidesWhatIsUnavailable()
        {
            using (var form = new MainForm())
            {
                // A has no group, so it joins group 0; C is in group 1, which is expected to add a
                // separator before it.
                form.AddFeature(new Feature { MenuItem = new ShellMenuItem { Text = "A", Category = MenuCategory.Tools } });
                form.AddFeature(new Feature { MenuItem = new ShellMenuItem { Text = "C", Category = MenuCategory.Tools, Group = 1 }, ToolItem = new ShellToolItem { Text = "C" } });
                // B and D share the Parent "Sub", so they go into one submenu named Sub that sits
                // in group 0.
                form.AddFeature(new Feature { MenuItem = new ShellMenuItem { Text = "B", Category = MenuCategory.Tools, Parent = "Sub" } });
                form.AddFeature(new Feature { MenuItem = new ShellMenuItem { Text = "D", Category = MenuCategory.Tools, Parent = "Sub" } });
                form.AddFeature(new Feature { MenuItem = new ShellMenuItem { Text = "R", Category = MenuCategory.Reports }, Behavior = new Unavailable() });
                form.ActivateFeatures();

                var tools = Field<ToolStripMenuItem>(form, "menuTools").DropDownItems.Cast<ToolStripItem>().ToList();
                // The expected result is group 0's A and Sub, then a separator, then group 1's C.
                Assert.Equal(new[] { "A", "Sub", "", "C" }, tools.Select(i => i is ToolStripSeparator ? "" : i.Text));
                Assert.Equal(new[] { "B", "D" }, ((ToolStripMenuItem)tools[1]).DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                // Only C has a ToolItem, so it is the first toolbar item.
                Assert.Equal("C", Field<ToolStrip>(form, "toolStrip").Items[0].Text);
                var reports = Field<ToolStripMenuItem>(form, "menuReports");
                // The Reports menu is hidden because its only item is unavailable.
                Assert.False(reports.Available || reports.DropDownItems[0].Available);
            }
        }

        [Fact]
        public void ActionsBecomeButtonsAndRunOnTheSelectedItem()
        {
            ItemsService.Calls.Clear();
            ((IUnityContainer)Host.Container).RegisterType<IListViewService, ItemsService>("items");
            // The principal holds only the permission "Other", not "Purge".
            Thread.CurrentPrincipal = new UserPrincipal(1, "user", new[] { new ActionControllerPermission("Other") });
            using (var form = new Form())
            using (var control = new DetailsListViewControl { Dock = DockStyle.Fill })
            using (var ui = new Ui().Answer("OK"))
            {
                form.Controls.Add(control);
                // Both name arrays below name the service registered as "items".
                var controller = new DetailsListViewController<ActionsListViewController<DetailsListViewControl, IScreenControllerParameters>, DetailsListViewControl, IScreenControllerParameters>();
                var parameters = new Parameters();
                controller.Initialize(control, new[] { "items" }, new[] { "items" }, parameters);
                Assert.Same(parameters, controller.Parameters);
                // Events are wired before Load, so the selection made while loading reaches the
                // handlers.
                controller.SetupEvents();
                form.Show();
                controller.Load();

                var buttons = control.ActionContainer.Controls.OfType<Button>().ToList();
                Assert.Equal(new[] { "purge", "add", "rename" }, buttons.Select(b => b.Name));
                // Purge is disabled for lack of permission; rename, the default action, is
                // enabled.
                Assert.False(buttons[0].Enabled);
                Assert.True(buttons[2].Enabled);
                Assert.Equal(new[] { "Name", "Id" }, controller.SelectedGrid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));

                // Selecting the second row is expected to list again with that item as the filter,
                // which logs "List two".
                controller.SelectedGrid.CurrentCell = controller.SelectedGrid.Rows[1].Cells[0];
                Assert.Equal("List two", ItemsService.Calls.Last());
                ItemsService.Calls.Clear();
                buttons[2].PerformClick();
                // Rename runs on the selected item, and the list is then reloaded without a
                // filter.
                Assert.Equal(new[] { "Rename two", "List -" }, ItemsService.Calls.Take(2));

                // With no data source there is no selected item, so the action shows a message and
                // does not call Rename.
                controller.SelectedGrid.DataSource = null;
                buttons[2].PerformClick();
                Assert.Equal("Please select an item first.", Assert.Single(ui.Messages));
                controller.Dispose();
            }
        }

        /// <summary>
        /// The lock in Receive is there because the test polls Received while delivery runs.
        /// </summary>
        public class Listener : ISubscriber<string, string>
        {
            public readonly List<string> Received = new List<string>();

            public void Receive(string channel, string message)
            {
                lock (Received) Received.Add(channel + ":" + message);
            }
        }

        [Fact]
        public void PublisherDeliversUntilUnsubscribed()
        {
            var publisher = new Publisher<string, string>();
            var listener = new Listener();
            publisher.Subscribe(listener, "news");
            publisher.Publish("news", "a");
            // A message on a channel the listener did not subscribe to is not delivered.
            publisher.Publish("other", "b");
            // This waits up to 100 × 20 ms = 2 seconds for the first delivery to arrive.
            for (var i = 0; i < 100 && listener.Received.Count == 0; i++) Thread.Sleep(20);
            publisher.Unsubscribe(listener);
            publisher.Publish("news", "c");
            // The pause gives any late delivery of "c" time to show up before the assertion.
            Thread.Sleep(200);
            Assert.Equal(new[] { "news:a" }, listener.Received);
        }

        [Fact]
        public void LocalizeStringFallsBackToTheFirstDefault()
        {
            TestModules.Ensure();
            var culture = System.Globalization.CultureInfo.InvariantCulture;
            Assert.Null(Host.LocalizeString(null, culture));
            // A known key gives its resource text, and the default is ignored.
            Assert.Equal("&Acceder", Host.LocalizeString("ButtonLogin", culture, "x"));
            Assert.Equal("first", Host.LocalizeString("NoSuchKey", culture, "first"));
            // The test expects the default from the first call for a key to be kept, so a later
            // default for the same key is ignored.
            Assert.Equal("first", Host.LocalizeString("NoSuchKey", culture, "second"));
            // An unknown key with no default comes back unchanged.
            Assert.Equal("OtherKey", Host.LocalizeString("OtherKey", culture));
        }
    }
}
