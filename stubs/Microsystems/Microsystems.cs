// Stand-in for the third-party Microsystems Word add-in (cannot be had here): its add-in, its task pane and its ribbon,
// with only the members that EagleEye calls.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Word;

namespace Microsystems._2010
{
    /// <summary>
    /// The Microsystems add-in: its task panes come and go with it.
    /// </summary>
    public class ThisAddIn
    {
        private readonly ApplicationFactory factory;
        private readonly List<UserControl> paneControls = new List<UserControl>();

        /// <summary>Creates the add-in on the host's factory.</summary>
        public ThisAddIn(ApplicationFactory factory)
        {
            this.factory = factory;
        }

        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            factory.CreateCustomTaskPanes(() =>
            {
                var control = new TaskPaneControl();
                paneControls.Add(control);
                return control;
            });
        }

        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
            paneControls.ForEach(control => control.Dispose());
        }
    }

    /// <summary>
    /// The control of the Microsystems task pane.
    /// </summary>
    public class TaskPaneControl : UserControl
    {
    }
}

namespace Microsystems.Ribbon
{
    /// <summary>
    /// The Microsystems ribbon; Office calls its actions by name.
    /// </summary>
    public class Ribbon
    {
        /// <summary>The panes' document.</summary>
        public XmlDocument XmlDocumentPanes { get; } = new XmlDocument();

        /// <summary>The settings button: opens the settings dialog.</summary>
        public void LD_Settings(IRibbonControl control)
        {
            using (var dialog = new SettingsForm())
            {
                dialog.ShowDialog();
            }
        }
    }

    /// <summary>
    /// The Microsystems settings dialog.
    /// </summary>
    public class SettingsForm : Form
    {
        /// <summary>Creates the dialog with its OK button.</summary>
        public SettingsForm()
        {
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Text = "Microsystems settings";
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
