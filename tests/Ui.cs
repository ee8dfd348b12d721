/*
 * Lets a test answer the modal windows its code shows. Handlers queued by On or Answer wait in
 * order. A Windows Forms timer polls every 50 ms, and because it ticks on the message loop it also
 * ticks inside a modal dialog's loop. On each tick it gives the head handler the newest visible
 * open form of that handler's type. Dispose fails the test if any handler was never used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fenrazo.Applications.Framework;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fenrazo.Applications.Tests
{
    /// <summary>
    /// Answers the modal windows a test's code opens: each handler takes the next form of its
    /// type that is shown, in order.
    /// </summary>
    internal sealed class Ui : IDisposable
    {
        private readonly Queue<KeyValuePair<Type, Action<Form>>> handlers = new Queue<KeyValuePair<Type, Action<Form>>>();
        /// <summary>
        /// Forms already given to a handler, so a dialog still open after its handler ran is not
        /// taken by the next handler of the same type.
        /// </summary>
        private readonly HashSet<Form> handled = new HashSet<Form>();
        private readonly Timer timer = new Timer { Interval = 50 };

        public Ui()
        {
            timer.Tick += (sender, e) =>
            {
                if (handlers.Count == 0) return;
                var next = handlers.Peek();
                // Only the head of the queue is tried, so handlers run in the order queued even
                // when a later handler's form is already open.
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => next.Key.IsInstanceOfType(f) && f.Visible && !handled.Contains(f));
                if (form == null) return;
                handlers.Dequeue();
                handled.Add(form);
                // The handler is posted rather than called, so the tick returns before the handler
                // clicks a button that may close the form or open a further modal loop.
                form.BeginInvoke(new Action(() => next.Value(form)));
            };
            timer.Start();
        }

        /// <summary>
        /// Messages shown so far, in order.
        /// </summary>
        public List<string> Messages { get; } = new List<string>();

        public Ui On<TForm>(Action<TForm> handler) where TForm : Form
        {
            handlers.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(TForm), f => handler((TForm)f)));
            return this;
        }

        /// <summary>
        /// Answers the next message with the button of that text.
        /// </summary>
        public Ui Answer(string button)
        {
            return On<MessageForm>(f =>
            {
                Messages.Add(f.MessageLabel.Text);
                Click(f, button);
            });
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants by name; Single throws when none or several match.
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Every control of the type inside the parent.
        /// </summary>
        public static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T) yield return (T)child;
                foreach (var inner in All<T>(child)) yield return inner;
            }
        }

        public static void Click(Control parent, string text)
        {
            Find(parent, text).PerformClick();
        }

        private static Button Find(Control parent, string text)
        {
            // Ampersands are dropped on both sides, so a mnemonic caption such as "&OK" matches
            // "OK". The first match in depth-first order wins.
            return All<Button>(parent).FirstOrDefault(b => b.Text.Replace("&", "") == text.Replace("&", "")) ?? throw new InvalidOperationException("No button " + text);
        }

        public void Dispose()
        {
            timer.Dispose();
            // A leftover handler means an expected window never appeared. Asserting here fails the
            // test when its using block ends.
            Assert.Empty(handlers);
        }
    }
}
