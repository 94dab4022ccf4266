using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Word;
using Office = Microsoft.Office.Core;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using Microsystems._2010;
using Microsystems.Ribbon;

namespace Telbeno.Zalsatia.EagleEye
{
    public partial class EagleEyeModule
    {
        static EagleEyeModule()
        {
            EagleEyeAssemblyLoader.InterceptResolves();
        }
        private static EagleEyeModule _eagleEyeModule;

        private Microsystems._2010.ThisAddIn MicrosystemAddIn;
        private Microsystems.Ribbon.Ribbon MicrosystemsRibbon;

        Microsoft.Office.Tools.CustomTaskPaneCollection CustomTaskPanes;

        private Microsoft.Office.Tools.Word.ApplicationFactory _appfactory;
        private Microsoft.Office.Tools.AddInBase _addIn;
        private Microsoft.Office.Tools.CustomTaskPaneCollection _customTaskPanes;
        private Microsoft.Office.Interop.Word.Application _wordApp;

        private EagleEyeModule() { }

        public static EagleEyeModule Instance
        {
            get
            {
                if (_eagleEyeModule == null)
                {
                    _eagleEyeModule = new EagleEyeModule();
                }

                return _eagleEyeModule;
            }
        }
        ///<Summary>
        ///Sets the component parts from the word document that are critical to operation.
        ///Call from the factory that uses this add-in in your .Net factory. Call only once during an active document, changes the host app.
        ///<param name="factory"> The word factory that was initialized from your startup code</param>
        ///<param name="addIn"> The addin object was passed into the custom startup of your document</param>
        ///<param name="customTaskPanes"> The custom task pane collection that was initialized from your startup code</param>
        ///<param name="wordApp"> The Microsoft.office.Interop.Word.Application from your startup code</param>
        ///</Summary>
        public void SetWordComponents(Microsoft.Office.Tools.Word.ApplicationFactory factory,
            Microsoft.Office.Tools.AddInBase addIn,
            Microsoft.Office.Tools.CustomTaskPaneCollection customTaskPanes,
            Microsoft.Office.Interop.Word.Application wordApp)
        {
            _appfactory = factory;
            _addIn = addIn;
            _customTaskPanes = customTaskPanes;
            _wordApp = wordApp;
            CustomTaskPanes = customTaskPanes;
            MicrosystemAddIn = new Microsystems._2010.ThisAddIn(factory);
            MicrosystemsRibbon = new Microsystems.Ribbon.Ribbon();
            _addIn.Startup += new EventHandler(AddInStartup);
            _addIn.Shutdown += new EventHandler(AddInShutdown);
        }

        ///<summary>
        ///Shows the settings dialog directly with current settings unmodified.
        ///<param name="control"> The control from the LD_Settings button to display appropriate screen</param> 
        ///</summary>
        public void ShowSettingsDialog(Office.IRibbonControl control)
        {
            onAction(control, "LD_Settings");
            return;
        }

        // Runs a ribbon action of the Microsystems ribbon, as Office does for the control's onAction
        private void onAction(Office.IRibbonControl control, string action)
        {
            MicrosystemsRibbon
                .GetType()
                .GetMethod(action)
                .Invoke(MicrosystemsRibbon, new object[] { control });
        }

        // Checks if it is active pane
        private bool IsActiveEagleEyePane(CustomTaskPane pane)
        {
            return pane.Window == _wordApp.ActiveWindow
                                  && pane.Control.GetType().Assembly.FullName.Contains("Microsystems");
        }

        public bool IsEagleEyePaneActive
        {
            get
            {
                // Get first pane
                var pane = CustomTaskPanes.Where(p => IsActiveEagleEyePane(p)).FirstOrDefault();

                // If pane isn't null, return pane visibility
                return pane != null? pane.Visible : false;
            }
        }

        /// <summary>
        /// Hide taskpanes for Microsystems Word documents, only the active document or all documents visible.
        /// </summary>
        /// <param name="activeDocOnly">bool, if active Microsystems docs, false means all documents.</param>
        public void HideEETaskPanes(bool activeDocOnly = true)
        {
            for (var i = CustomTaskPanes.Count; i > 0; i--)
            {
                try
                {
                    if ((!activeDocOnly || (CustomTaskPanes[i - 1].Window == _wordApp.ActiveWindow))
                        && CustomTaskPanes[i - 1].Control.GetType().Assembly.FullName.Contains("Microsystems"))
                    {
                        CustomTaskPanes[i - 1].Visible = false;
                    }
                }
                catch (Exception)
                {
                    continue;
                }
            }
        }

        /// <summary>
        /// Hide taskpanes for Microsystems Word documents, only the active document or all documents visible.
        /// </summary>
        /// <param name="activeDocOnly">bool, if active Microsystems docs, false means all documents.</param>
        public void HideCustomTaskPanes(bool activeDocOnly = true)
        {
            for (var i = CustomTaskPanes.Count; i > 0; i--)
            {
                try
                {
                    if ((!activeDocOnly || (CustomTaskPanes[i - 1].Window == _wordApp.ActiveWindow))
                        && !CustomTaskPanes[i - 1].Control.GetType().Assembly.FullName.Contains("Microsystems"))
                    {
                        CustomTaskPanes[i - 1].Visible = false;
                    }
                }
                catch (Exception)
                {
                    continue;
                }
            }
        }

        /// <summary>
        /// Copy object link, only copy the link, not the other content reference objects.
        /// </summary>
        /// <param name="sourceId">string, item to copy from.</param>
        /// <param name="destinationId">string, item to copy to'.</param>
        private void CopyObjectLink(string sourceId, string destinationId)
        {
            string microsystemsNamespace = MicrosystemsRibbon.XmlDocumentPanes.DocumentElement.NamespaceURI;
            XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(new NameTable());
            xmlNamespaceManager.AddNamespace("ns", microsystemsNamespace);
            XmlNodeList objectLinks = MicrosystemsRibbon.XmlDocumentPanes.SelectNodes("ns:SDSObjects/ns:ObjectLinks/ns:ObjectLink[@ObjectID='" + sourceId + "']", xmlNamespaceManager);
            XmlNode destinationNode = MicrosystemsRibbon.XmlDocumentPanes.SelectNodes("ns:SDSObjects/ns:ObjectLinks", xmlNamespaceManager)[0];
            foreach (XmlNode node in objectLinks)
            {
                XmlNode newNode = node.CloneNode(false);
                newNode.Attributes["ObjectID"].Value = destinationId;
                destinationNode.AppendChild(newNode);
            }
        }

        private void AddInStartup(object sender, EventArgs e)
        {
            MicrosystemAddIn
                .GetType()
                .GetMethod("ThisAddIn_Startup", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(MicrosystemAddIn, new object[] { sender, e });
        }

        private void AddInShutdown(object sender, EventArgs e)
        {
            MicrosystemAddIn
                .GetType()
                .GetMethod("ThisAddIn_Shutdown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(MicrosystemAddIn, new object[] { sender, e });
        }
    }
}
