/*
 * Runs the example end to end: Main turns on assembly interception and builds a Host, then Run
 * wires EagleEye in through Join and calls its public members in turn, printing every pane after
 * each call. The tests reuse Join and IsMicrosystems. Join must run first, as the Microsystems
 * panes are looked up right after it, and OnShutdown must run last, since after it only their
 * disposed controls remain.
 */
using System;
using System.Linq;
using Microsoft.Office.Tools;

namespace Telbeno.Zalsatia.EagleEye.Example
{
    /// <summary>
    /// Starts EagleEye in the example host and runs its jobs in order.
    /// </summary>
    public static class Program
    {
        [STAThread]
        private static void Main()
        {
            // Mono loads EagleEyeModule's field types before its static constructor runs: intercept first.
            EagleEyeAssemblyLoader.InterceptResolves();
            Run(new Host());
        }

        /// <summary>Hands the host's Word parts to EagleEye and starts the host add-in.</summary>
        public static EagleEyeModule Join(Host host)
        {
            // host fills two arguments, once for each Word interface it implements, so panes made
            // through the factory land in the same list as the host's own panes.
            EagleEyeModule.Instance.SetWordComponents(host, host.AddIn, host, host.Word);
            host.AddIn.OnStartup();
            return EagleEyeModule.Instance;
        }

        private static void Run(Host host)
        {
            var eagleEye = Join(host);
            // First throws if no Microsystems pane was made; the location shows which copy of the
            // assembly was loaded.
            Console.WriteLine("Microsystems loaded from " + host.First(IsMicrosystems).Control.GetType().Assembly.Location);
            Console.WriteLine("IsEagleEyePaneActive: " + eagleEye.IsEagleEyePaneActive);
            Console.WriteLine("ShowSettingsDialog: close the dialog to go on");
            eagleEye.ShowSettingsDialog(new RibbonControl());
            Print(host, "Before hiding");
            eagleEye.HideEETaskPanes(true);
            Print(host, "HideEETaskPanes(true)");
            eagleEye.HideEETaskPanes(false);
            Print(host, "HideEETaskPanes(false)");
            eagleEye.HideCustomTaskPanes(false);
            Print(host, "HideCustomTaskPanes(false)");
            host.AddIn.OnShutdown();
            // The || skips the host's own panes; the panes themselves are not disposed, so Control
            // can still be read.
            Console.WriteLine("Shutdown: Microsystems controls disposed: " + host.All(p => !IsMicrosystems(p) || p.Control.IsDisposed));
        }

        /// <summary>Whether the pane is one of the Microsystems add-in's.</summary>
        public static bool IsMicrosystems(CustomTaskPane pane)
        {
            return pane.Control.GetType().Assembly.GetName().Name == "Microsystems";
        }

        private static void Print(Host host, string step)
        {
            Console.WriteLine(step + ":");
            foreach (var window in host.Windows)
            {
                // Window is dynamic, so == here compares references at run time.
                var panes = host.Where(p => p.Window == window).Select(p => (IsMicrosystems(p) ? "Microsystems " : "host ") + (p.Visible ? "visible" : "hidden"));
                Console.WriteLine("  window " + (Array.IndexOf(host.Windows, window) + 1) + (window == host.Word.ActiveWindow ? " (active): " : ": ") + string.Join(", ", panes));
            }
        }
    }
}
