/*
 * Keeps the WinForms message loop running on the test thread and answers message boxes. A Forms
 * timer ticks every 50 ms while Pump calls Application.DoEvents. On each tick, every open form
 * that has a private msgbox_text field and no DialogResult yet gets its text added to Messages and
 * its DialogResult set to Answer. Said then checks the recorded texts by prefix.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Renralio.Tests
{
    /// <summary>
    /// Runs the program's message loop on the test thread and answers its message boxes, keeping
    /// their texts.
    /// </summary>
    internal sealed class Ui : IDisposable
    {
        /// <summary>
        /// A Forms timer raises Tick on the thread that pumps messages, so forms are touched only
        /// from that thread.
        /// </summary>
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        public readonly List<string> Messages = new List<string>();

        public DialogResult Answer = DialogResult.OK;

        public Ui()
        {
            timer.Interval = 50;
            timer.Tick += (sender, e) => CloseMessageBoxes();
            timer.Start();
        }

        public void Pump(Func<bool> done, int seconds = 60)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.Elapsed.TotalSeconds > seconds) throw new TimeoutException("The screen never got there; messages: " + string.Join(" | ", Messages));
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public bool Said(string start)
        {
            return Messages.Exists(m => m.StartsWith(start, StringComparison.Ordinal));
        }

        private void CloseMessageBoxes()
        {
            // Setting DialogResult closes a modal box and changes Application.OpenForms, so the
            // loop walks a copy.
            foreach (Form form in new List<Form>(EnumerateForms()))
            {
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                // Forms already answered are skipped, so each box is recorded once.
                if (text == null || form.DialogResult != DialogResult.None) continue;
                Messages.Add((string)text.GetValue(form));
                form.DialogResult = Answer;
            }
        }

        private static IEnumerable<Form> EnumerateForms()
        {
            foreach (Form form in Application.OpenForms) yield return form;
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
