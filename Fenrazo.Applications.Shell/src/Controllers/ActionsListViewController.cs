/*
 * Builds a panel of action buttons for a list-view screen and routes each click to a method found
 * by reflection, either on a list service or on the controller itself. Initialize has to run
 * first: it finds each service's marked methods, adds any filter controls, then creates the
 * buttons in group and order sequence. Service actions that share a group and method name share
 * one button, so a click runs the actions of the currently selected service that hold that button.
 * Button captions and enabled states are reapplied when the selected list view changes or Enabled
 * is set. Exceptions raised by actions become warnings or error messages where the code recognises
 * them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Framework.Attributes;
using Fenrazo.Applications.Shell.Attributes;
using Fenrazo.Applications.Shell.Enums;
using Fenrazo.Applications.Shell.Extensions;
using Fenrazo.Applications.Shell.Interfaces;
using Fenrazo.Applications.Shell.Permissions;
using Fenrazo.Applications.Shell.Properties;
using Microsoft.Practices.ObjectBuilder2;
using Orientation = Fenrazo.Applications.Shell.Enums.Orientation;

namespace Fenrazo.Applications.Shell.Controllers
{
    public class ActionsListViewController<TActionListViewContainer, TParameters> :
        ListViewController<TActionListViewContainer, TParameters>
        where TActionListViewContainer : IActionListViewContainer
        where TParameters : IScreenControllerParameters
    {
        /// <summary>
        /// Holds the actions found on each list service. GetActionButtons sets each action's
        /// Button, and actions of different services with the same group and method name point to
        /// the same Button instance.
        /// </summary>
        protected Dictionary<IListViewService, ListViewAction[]> ListViewActions;

        /// <summary>
        /// InspectForActions keeps only methods whose ListOrientation flags include this value.
        /// </summary>
        protected Orientation ActionButtonsOrientation
        {
            get { return Container.Orientation; }
        }

        /// <summary>
        /// Holds only the buttons that have a name, keyed by action unique name. CreateActionButton
        /// fills it with Dictionary.Add, which throws on a duplicate name.
        /// </summary>
        protected Dictionary<string, Button> Buttons { get; private set; }
        public IEnumerable<IListViewFilter> FilterControls { get; set; }

        public override FiltersCollection Filters
        {
            get
            {
                // When the base has no collection, a new one is built on each read and not stored.
                // Values from the filter controls are applied in sequence, so a later control
                // overrides an earlier one for the same key.
                FiltersCollection filters = base.Filters ?? new FiltersCollection();

                FilterControls.ForEach(
                    fc => fc.GetFilters().ForEach(f => filters.Set(f.Key, f.Value)));

                return filters;
            }
            set { base.Filters = value; }
        }

        public override bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                // Button states are reapplied at once, which relies on ListViewActions having been
                // filled by Initialize.
                base.Enabled = value;

                ToggleEnabledButtons();
            }
        }

        public override void Initialize(TActionListViewContainer container, IEnumerable<string> listServices, TParameters parameters)
        {
            // The sequence matters. The base call supplies Container and ListViewServices, and
            // Buttons must exist before CreateActionButton registers names. Filter controls are
            // added before the action buttons, so they appear first in the container.
            base.Initialize(container, listServices, parameters);
            Buttons = new Dictionary<string, Button>();
            if (FilterControls == null)
            {
                FilterControls = new List<IListViewFilter>();
            }

            // Inspect the services for known actions
            ListViewActions = ListViewServices.ToDictionary(s => s, s => InspectForActions(s).ToArray());

            AttachFilterControls();
            CreateActionButtons();
        }

        public override void SetupEvents()
        {
            base.SetupEvents();
            // React when another list view is selected
            ChangeCurrentListView += OnListViewControllerOnChangeCurrentListView;
            // Runs the selected service's default actions for the item.
            DefaultActionListItem += OnDefaultActionListItem;
        }

        protected virtual void OnListViewControllerOnChangeCurrentListView(IListViewService service)
        {
            ToggleEnabledButtons(service);
        }

        /// <summary>
        /// With no argument, the selected service is used. While enabled, every button used only by
        /// other services is switched off. The selected service's buttons then take its description
        /// and permission. Example: service A has Print and service B has Print and Delete; with A
        /// selected, Delete is disabled and the shared Print button shows A's caption. An unknown
        /// service makes the dictionary lookup throw KeyNotFoundException.
        /// </summary>
        protected virtual void ToggleEnabledButtons(IListViewService service = null)
        {
            if (service == null)
            {
                service = SelectedListViewService;
            }

            if (Enabled)
            {
                ListViewActions.SelectMany(t => t.Value.Select(la => la.Button))
                    .Except(ListViewActions[service].Select(la => la.Button)).ForEach(b => b.Enabled = false);

                ListViewActions[service].ForEach(
                    a =>
                        {
                            a.Button.Text = a.Description;
                            a.Button.Enabled = a.IsAllowed;
                        });
            }
            else
            {
                ListViewActions.SelectMany(t => t.Value.Select(la => la.Button)).ForEach(b => b.Enabled = false);
            }

            // Controller actions have buttons outside ListViewActions; the named ones follow
            // Enabled too.
            InspectForActions(this).Where(a => !string.IsNullOrEmpty(a.UniqueName))
                .ForEach(a => Buttons[a.UniqueName].Enabled = Enabled && a.IsAllowed);
        }

        void OnDefaultActionListItem(IListViewService service, object item)
        {
            // Every action flagged IsDefault runs, in list sequence. When none is flagged, nothing
            // happens.
            var actions = ListViewActions[service].Where(t => t.IsDefault).ToList();

            if (actions.Any())
                DispatchAction(service, actions);
        }

        protected virtual IEnumerable<ListViewAction> InspectForActions(object inspectee)
        {
            // The query is lazy, so the attribute checks run when the result is enumerated. The
            // principal, however, is captured now. An action is allowed when its method declares
            // no ActionPermissionAttribute, or when the created permission is not an
            // ActionControllerPermission, because the as cast yields null. The Button property is
            // left unset here.
            var currentPrincipal = Thread.CurrentPrincipal as UserPrincipal;
            return
                from method in inspectee.GetMethodsWithAttribute<ActionMethodAttribute>(true)
                let methodAttribute = method.GetCustomAttributes<ActionMethodAttribute>(true).First()
                let methodPermissionAttribute = method.GetCustomAttributes<ActionPermissionAttribute>(false).FirstOrDefault()
                let permission = methodPermissionAttribute != null ? methodPermissionAttribute.CreatePermission() as ActionControllerPermission : null
                where methodAttribute.ListOrientation.HasFlag(ActionButtonsOrientation) && methodAttribute.IsAvailable
                select new ListViewAction
                           {
                               UniqueName = methodAttribute.UnqiueName,
                               IsDefault = methodAttribute.IsDefault,
                               Description = method.GetLocalizationString(methodAttribute),
                               Group = methodAttribute.Group,
                               Order = methodAttribute.Order,
                               MethodInfo = method,
                               IsAllowed = permission == null || permission.IsAllowed(currentPrincipal)
                           };
        }

        protected virtual void AttachFilterControls()
        {
            // Only filters that are also Controls are placed in the container. A single separator
            // follows them, and none is added when there are no such filters.
            var fcs = FilterControls.OfType<Control>().ToList();
            if (fcs.Any())
            {
                foreach (var fc in fcs)
                {
                    Container.ActionContainer.Controls.Add(fc);
                    LayoutControl(fc);
                }
                Container.ActionContainer.Controls.Add(GetGroupSeparator());
            }
        }

        /// <summary>
        /// Represents one action method on one service. Its Button may be shared with actions of
        /// other services.
        /// </summary>
        protected class ListViewAction : ActionButton
        {
            public bool IsDefault { get; set; }
            public string Description { get; set; }
            public MethodInfo MethodInfo { get; set; }

            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
                if (disposing)
                {
                    MethodInfo = null;
                }
            }
        }

        /// <summary>
        /// Dispose only drops the reference to the Button and does not dispose the control. The
        /// finalizer path does nothing here.
        /// </summary>
        protected class ActionButton : IDisposable
        {
            public string UniqueName { get; set; }
            public double Group { get; set; }
            public int Order { get; set; }
            public Button Button { get; set; }
            public bool IsAllowed { get; set; }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            ~ActionButton()
            {
                Dispose(false);
            }

            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    Button = null;
                }
            }
        }

        protected virtual void CreateActionButtons()
        {
            // Groups are ordered by ascending Group, and actions within a group by Order. Example:
            // New (group 1, order 1), Save (group 1, order 2) and Print (group 2) lay out as New,
            // Save, separator, Print, separator, because a separator follows every group,
            // including the last.
            var orderedButtons =
                (from t in GetActionButtons()
                 group t by t.Group
                     into g
                     orderby g.Key
                     select g).ToList();

            foreach (var actionGroup in orderedButtons)
            {
                foreach (var action in actionGroup.OrderBy(t => t.Order))
                {
                    Container.ActionContainer.Controls.Add(action.Button);
                    LayoutControl(action.Button);

                    // Buttons whose actions are not permitted start disabled.
                    if (!action.IsAllowed)
                    {
                        action.Button.Enabled = false;
                    }
                }

                Container.ActionContainer.Controls.Add(GetGroupSeparator());
            }
        }

        protected virtual IEnumerable<ActionButton> GetActionButtons()
        {
            List<ActionButton> buttons = new List<ActionButton>();

            //Creaza o singură dată toate butoanele și le ataseaza la sender pe rând
            var groupedActions = ListViewActions.SelectMany(t => t.Value).GroupBy(t => t.Group);
            foreach (var actionGroup in groupedActions)
            {
                foreach (var actionGroupMethods in actionGroup.GroupBy(t => t.MethodInfo.Name))
                {
                    ListViewAction listAction = actionGroupMethods.First();

                    ActionButton actionButton = new ActionButton
                                                    {
                                                        Button = CreateActionButton(listAction.UniqueName, listAction.Description, DispatchAction),
                                                        Group = listAction.Group,
                                                        Order = listAction.Order,
                                                        IsAllowed = listAction.IsAllowed
                                                    };

                    //Associate buttons
                    actionGroupMethods.ForEach(t => t.Button = actionButton.Button);
                    buttons.Add(actionButton);
                }
            }

            // Each controller action gets a button of its own. Its handler calls the method on the
            // controller directly, not through a service.
            foreach (var action in InspectForActions(this))
            {
                // The handler lambda closes over these values for this action.
                var methodInfo = action.MethodInfo;
                var actionName = action.UniqueName;

                var actionButton = new ActionButton()
                {
                    Button = CreateActionButton(action.UniqueName, action.Description, (sender, args) => DispatchAction(actionName, methodInfo, sender, args)),
                    Group = action.Group,
                    Order = action.Order,
                    IsAllowed = action.IsAllowed
                };

                buttons.Add(actionButton);
            }

            return buttons;
        }

        void DispatchAction(object sender, EventArgs eventArgs)
        {
            // Finds the selected service's actions bound to the clicked button. If there are none,
            // the dispatch loop does not run and nothing happens.
            var actions = ListViewActions[SelectedListViewService].Where(t => t.Button == sender);
            DispatchAction(SelectedListViewService, actions);
        }

        void DispatchAction(string actionName, MethodInfo methodInfo, object sender, EventArgs args)
        {
            try
            {
                // The method is called with exactly (sender, args), so controller action methods
                // need that signature.
                methodInfo.Invoke(this, new[] { sender, args });
            }
            catch (TargetInvocationException tie)
            {
                if (tie.InnerException is BusinessException)
                {
                    Messages.ShowWarning(tie.InnerException.Message);
                }
                else if (tie.InnerException is SecurityException)
                {
                    Log.WriteError(tie);
                    Messages.ShowWarning(Resources.AccessDeniedForAction);
                }
                else
                {
                    // An exception thrown inside a catch block is not handled by the sibling catch
                    // clauses below it. The general Exception handler therefore only sees
                    // exceptions that Invoke did not wrap.
                    if (tie.InnerException != null)
                        throw tie.InnerException;
                    throw;
                }
            }
            catch (BusinessException be)
            {
                Messages.ShowWarning(be.Message);
            }
            catch (Exception e)
            {
                Messages.ShowError(String.Format(Resources.ErrorAccessingShellAction, actionName), e);
            }
        }

        void DispatchAction(IListViewService listViewService, IEnumerable<ListViewAction> actions)
        {
            try
            {
                // Only the last action's return value decides the follow-up. True reloads the list
                // through Load(null). A non-bool, non-null value goes to OnRefresh. False or null
                // does nothing.
                object retValue = null;
                foreach (var action in actions)
                {
                    OnCallingServiceMethod(listViewService, action.MethodInfo);
                    retValue = CallServiceMethod(listViewService, action.MethodInfo, GetActionMethodParameters(action));
                }

                if (retValue is true)
                {
                    Load(null);
                }
                else if (!(retValue is bool) && (retValue != null))
                {
                    OnRefresh(retValue);
                }
            }
            catch (TargetInvocationException tie)
            {
                // GetBaseException unwraps down to the innermost exception. BusinessException from
                // GetActionMethodParameters is not wrapped, so it is handled by the
                // BusinessException catch instead.
                var innerEx = tie.GetBaseException();

                if (innerEx is BusinessException)
                {
                    Messages.ShowWarning(innerEx.Message);
                }
                else if (innerEx is SecurityException)
                {
                    Log.WriteError(tie);
                    Messages.ShowWarning(Resources.AccessDeniedForAction);
                }
                else
                {
                    throw innerEx;
                }
            }
            catch (BusinessException be)
            {
                Messages.ShowWarning(be.Message);
            }
            catch (Win32Exception we)
            {
                // A Win32Exception whose message contains RPC, in any case, is shown as a
                // printer-not-installed warning. Any other Win32Exception propagates.
                if (we.Message.ToUpperInvariant().Contains("RPC"))
                {
                    Messages.ShowWarning(Framework.Properties.Resources.MessagePrinterNotInstalled);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Called before each service method runs. The default does nothing.
        /// </summary>
        protected virtual void OnCallingServiceMethod(IListViewService service, MethodInfo methodInfo)
        { }

        protected virtual object CallServiceMethod(IListViewService service, MethodInfo methodInfo, object[] parameters)
        {
            // Void methods yield null, so the caller neither reloads nor refreshes after them.
            if (methodInfo.ReturnType != typeof(void))
            {
                return methodInfo.Invoke(service, parameters);
            }
            methodInfo.Invoke(service, parameters);
            return null;
        }

        protected virtual object[] GetActionMethodParameters(ListViewAction action)
        {
            var item = SelectedItem;
            var type = SelectedListViewService.EntityType;
            // Filters is read once here, before the parameter types are checked.
            var filters = Filters;

            // Arguments are matched to parameters by type. A FiltersCollection parameter gets the
            // merged filters, and a parameter of the service's entity type gets the selected item.
            // Methods with no parameters get null.
            if (action.MethodInfo.GetParameters().Any())
            {
                var retParams = new List<object>();
                foreach (var info in action.MethodInfo.GetParameters())
                {
                    if (info.ParameterType == typeof (FiltersCollection))
                    {
                        retParams.Add(filters);
                    }
                    else if (type == info.ParameterType)
                    {
                        // When no item is selected and the parameter is not optional,
                        // BusinessException is thrown. The service dispatch then shows it as a
                        // warning.
                        if (item == null && !info.IsOptional)
                            throw new BusinessException(Resources.MessagesItemNotSelected);

                        retParams.Add(item);
                    }
                }
                return retParams.ToArray();
            }
            return null;
        }

        protected virtual Button CreateActionButton(string name, string text, EventHandler onClick = null)
        {
            // Every action button starts at 88 by 28. LayoutControl later sets the final width.
            var button = new Button
                             {
                                 AutoSize = false,
                                 Dock = DockStyle.None,
                                 Height = 28,
                                 Width = 88,
                                 Margin = Padding.Empty,
                                 Padding = Padding.Empty,
                                 Text = text,
                                 TextAlign = ContentAlignment.MiddleCenter
                             };

            // Only named buttons are registered in Buttons. Unnamed ones cannot be looked up by
            // name.
            if (!String.IsNullOrEmpty(name))
            {
                button.Name = name;
                Buttons.Add(name, button);
            }

            if (onClick != null)
                button.Click += onClick;

            return button;
        }

        protected virtual Control GetGroupSeparator()
        {
            // Provides a 4 by 4 spacer that is placed after each group of buttons or filters.
            return new Panel
                       {
                           Margin = Padding.Empty,
                           Padding = Padding.Empty,
                           Width = 4,
                           Height = 4
                       };
        }

        /// <summary>
        /// Callers add the control to ActionContainer first, so Parent is usually set. A control
        /// with no parent falls back to a width of 144.
        /// </summary>
        void LayoutControl(Control control)
        {
            var vertical = Container.Orientation == Orientation.Vertical;
            // Spacing is 6 pixels below each control in vertical layout, and 6 pixels to the right
            // in horizontal layout.
            control.Margin = new Padding(0, 0, vertical ? 0 : 6, vertical ? 6 : 0);
            control.Padding = Padding.Empty;
            var width = control.Parent == null ? 144 : control.Parent.Width - 6;
            // In horizontal layout the width is the measured text width plus 12, with a minimum of
            // 88. Example: text measuring 100 px gives 112, and text measuring 50 px gives 88.
            control.Width = vertical ? width : Math.Max(88, TextRenderer.MeasureText(control.Text, control.Font).Width + 12);
        }

        protected override void OnDispose()
        {
            // The base cleanup runs first. After that the collections are cleared and the
            // references dropped, so the lookup tables are not reused after disposal.
            base.OnDispose();
            if (Filters != null)
            {
                Filters.Clear();
                Filters = null;
            }
            FilterControls = null;
            if (Buttons != null)
            {
                Buttons.Clear();
                Buttons = null;
            }
            if (ListViewActions != null)
            {
                ListViewActions.Clear();
                ListViewActions = null;
            }
        }
    }
}
