using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BaseControlLib.Tests
{
    /// <summary>
    /// Puts controls on a form as a calling program does, and closes the message boxes they open.
    /// </summary>
    static class Host
    {
        [DllImport("libX11")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11")] static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);
        [DllImport("libX11")] static extern int XCloseDisplay(IntPtr display);

        /// <summary>
        /// A form holding the controls, one under another, in the order given.
        /// </summary>
        public static Form Layout(params Control[] controls)
        {
            Form form = new Form { Width = 600, Height = 500 };
            int top = 0;
            foreach (Control control in controls)
            {
                control.Top = top;
                top += control.Height + 5;
                form.Controls.Add(control);
            }
            return form;
        }

        public static Form Show(params Control[] controls)
        {
            Form form = Layout(controls);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Runs the form's message loop, as Application.Run does in a program: act runs once the form
        /// is shown, check once the keys that act sent have been handled; then the form closes. A
        /// failure in either is thrown here.
        /// </summary>
        public static void Run(Form form, Action act, Action check)
        {
            Exception error = null;
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                try { check(); } catch (Exception ex) { error = ex; }
                // A control that refuses to validate must not keep the form open.
                Application.ExitThread();
            };
            form.Shown += (s, e) =>
            {
                // Xvfb runs no window manager, so give the form the keyboard as one would.
                IntPtr display = XOpenDisplay(IntPtr.Zero);
                XSetInputFocus(display, form.Handle, 2, IntPtr.Zero);
                XCloseDisplay(display);
                try { act(); } catch (Exception ex) { error = ex; }
                timer.Start();
            };
            Application.Run(form);
            timer.Dispose();
            form.Dispose();
            if (error != null)
                throw new Exception(error.Message, error);
        }

        /// <summary>
        /// Closes each message box as soon as it shows, until disposed, and keeps its message.
        /// </summary>
        public sealed class MessageBoxes : IDisposable
        {
            public readonly List<string> Texts = new List<string>();
            private readonly Timer timer = new Timer { Interval = 100 };

            public MessageBoxes()
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            Texts.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                            form.Close();
                            return;
                        }
                };
                timer.Start();
            }

            public void Dispose()
            {
                timer.Dispose();
            }
        }
    }
}
