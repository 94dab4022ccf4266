// Stand-in for Word, the VSTO runtime and Office's ribbon types (host programs that cannot be had here):
// only the members that EagleEye and the Microsystems stand-in call.
using System;
using System.Windows.Forms;

namespace Microsoft.Office.Tools
{
    /// <summary>
    /// The host add-in, whose Startup and Shutdown events the VSTO runtime raises.
    /// </summary>
    public class AddInBase
    {
        /// <summary>Raised when the add-in starts.</summary>
        public event EventHandler Startup;

        /// <summary>Raised when the add-in shuts down.</summary>
        public event EventHandler Shutdown;

        /// <summary>Raises Startup, as the VSTO runtime does once the add-in is loaded.</summary>
        public void OnStartup()
        {
            Startup?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Raises Shutdown, as the VSTO runtime does when the add-in is unloaded.</summary>
        public void OnShutdown()
        {
            Shutdown?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Microsoft.Office.Tools.Word
{
    /// <summary>
    /// The VSTO factory through which an add-in reaches the host's task panes; the host implements it.
    /// </summary>
    public interface ApplicationFactory
    {
        /// <summary>Puts a task pane into each document window, with a control made by createControl.</summary>
        void CreateCustomTaskPanes(Func<UserControl> createControl);
    }
}

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// A Word document window.
    /// </summary>
    public class Window
    {
    }

    /// <summary>
    /// Word itself.
    /// </summary>
    public class Application
    {
        /// <summary>The window that has the focus.</summary>
        public Window ActiveWindow { get; set; }
    }
}

namespace Microsoft.Office.Core
{
    /// <summary>
    /// A ribbon control whose action Office hands to the ribbon.
    /// </summary>
    public interface IRibbonControl
    {
    }
}
