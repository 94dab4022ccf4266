/*
 * Declares the COM view of a task pane that the add-in reads: its hosted control, its owning
 * window and its visibility.
 */
#pragma warning disable 1591

namespace Microsoft.Office.Tools
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [ComImport]
    [Guid("881b42fd-484d-4494-8500-779de4e4aac1")]
    public interface CustomTaskPane : IDisposable
    {
        [DispId(-2147413111)]
        UserControl Control { get; }
        [DispId(-2147418110)]
        dynamic Window { get; }
        [DispId(-2147413107)]
        bool Visible { get; set; }
    }
}
