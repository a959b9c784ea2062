/*
 * Test helpers that find controls by name, raise their protected On methods by reflection, and
 * pump the message loop until a condition holds.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// Drives controls as a user would: their protected event raisers, and the message loop.
/// </summary>
static class Ui
{
    public static T Find<T>(Control parent, string name) where T : Control
    {
        // Searches all descendants and throws if no control has the name.
        return (T)parent.Controls.Find(name, true)[0];
    }

    public static void Raise(Control control, string method, EventArgs e)
    {
        // Looks the method up on Control, and the call still reaches a derived control's override.
        typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
    }

    public static void Drop(Control control, string filename)
    {
        DataObject data = new DataObject(DataFormats.FileDrop, new[] { filename });
        Raise(control, "OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
    }

    public static void PumpUntil(Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done())
        {
            // Fails after 30 s rather than hanging the run.
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "timed out");
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }
}
