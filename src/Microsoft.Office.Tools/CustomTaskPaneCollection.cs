/*
 * Declares the COM view of a task pane collection, with a count, an indexer and enumeration of
 * CustomTaskPane items; the module indexes it from Count - 1 down to 0.
 */
#pragma warning disable 1591

namespace Microsoft.Office.Tools
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [ComImport]
    [Guid("c3a84bf1-e95b-4d23-952d-59e35673958e")]
    public interface CustomTaskPaneCollection : IDisposable, IEnumerable<CustomTaskPane>, IEnumerable
    {
        [DispId(-2147417088)]
        int Count { get; }
        [DispId(0)]
        CustomTaskPane this[int index] { get; }
    }
}
