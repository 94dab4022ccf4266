/*
 * Checks EagleEye against the example host: where its assemblies load from, that the Microsystems
 * add-in starts and stops with the host add-in, and what its pane and settings calls do. xUnit
 * builds a fresh instance, and so a fresh Host, for each test. EagleEyeModule's singleton and the
 * assembly interception carry over between tests, so each test joins its host again.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Telbeno.Zalsatia.EagleEye.Example;
using Xunit;

namespace Telbeno.Zalsatia.EagleEye.Tests
{
    // One class, so that the tests that share EagleEyeModule's singleton run one at a time.
    public class EagleEyeTests
    {
        private readonly Host host = new Host();

        public EagleEyeTests()
        {
            // Mono loads EagleEyeModule's field types before its static constructor runs: intercept first.
            EagleEyeAssemblyLoader.InterceptResolves();
        }

        [Fact]
        public void LoadsAssembliesFromTheEagleEyeFolderUntilStopped()
        {
            Program.Join(host);
            // CodeBase is a URI, so it is turned into a local path before its folder is taken.
            var folder = Path.GetDirectoryName(new Uri(typeof(EagleEyeAssemblyLoader).Assembly.CodeBase).LocalPath);
            Assert.Equal(Path.Combine(folder, "EagleEye", "Microsystems.dll"), host.First(Program.IsMicrosystems).Control.GetType().Assembly.Location);
            // A name that is not in the folder must still fail as usual.
            Assert.Throws<FileNotFoundException>(() => Assembly.Load("Missing, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null"));
            // A fresh domain with the same setup has not loaded Microsystems yet, so the load by
            // simple name starts from scratch there.
            var domain = AppDomain.CreateDomain("Simple names", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(LoadMicrosystemsBySimpleName);
            AppDomain.Unload(domain);

            EagleEyeAssemblyLoader.StopInterceptResolves();
            Assert.False(EagleEyeAssemblyLoader.IsInterceptingResolves);
            // Interception is turned back on because it outlasts this test.
            EagleEyeAssemblyLoader.InterceptResolves();
            Assert.True(EagleEyeAssemblyLoader.IsInterceptingResolves);
        }

        private static void LoadMicrosystemsBySimpleName()
        {
            EagleEyeAssemblyLoader.InterceptResolves();
            Assert.EndsWith(Path.Combine("EagleEye", "Microsystems.dll"), Assembly.Load("Microsystems").Location);
        }

        [Fact]
        public void MicrosystemsStartsAndShutsDownWithTheHostAddIn()
        {
            Program.Join(host);
            // Single also checks that exactly one Microsystems pane sits in the active window,
            // which the Host constructor set to the first window.
            var pane = host.Single(p => p.Window == host.Word.ActiveWindow && Program.IsMicrosystems(p));
            Assert.True(pane.Visible);

            host.AddIn.OnShutdown();
            // Shutdown disposes the control, not the pane, so reading Control does not throw.
            Assert.True(pane.Control.IsDisposed);
        }

        [Fact]
        public void ShowSettingsDialogOpensTheMicrosystemsSettings()
        {
            Form shown = null;
            // A Windows Forms timer ticks through the message loop that the modal dialog runs, so
            // it fires while ShowSettingsDialog blocks. Stopping it first makes it fire once, and
            // Close lets the call return.
            var timer = new Timer { Interval = 100, Enabled = true };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                shown = Application.OpenForms.Cast<Form>().Last();
                shown.Close();
            };

            Program.Join(host).ShowSettingsDialog(new RibbonControl());
            Assert.Equal("Microsystems.Ribbon.SettingsForm", shown.GetType().FullName);
        }

        [Fact]
        public void IsEagleEyePaneActiveOnlyWhereTheActiveWindowShowsIt()
        {
            var eagleEye = Program.Join(host);
            Assert.True(eagleEye.IsEagleEyePaneActive);

            host.Word.ActiveWindow = new Microsoft.Office.Interop.Word.Window();
            Assert.False(eagleEye.IsEagleEyePaneActive);

            host.Word.ActiveWindow = host.Windows[0];
            // The first Microsystems pane is window 1's, as panes are made in window order.
            host.First(Program.IsMicrosystems).Visible = false;
            Assert.False(eagleEye.IsEagleEyePaneActive);
        }

        [Fact]
        public void HideEETaskPanesHidesTheMicrosystemsPanesAndSkipsADisposedOne()
        {
            var eagleEye = Program.Join(host);
            // The disposed pane comes last; reading its Visible throws, so Take(4) keeps the
            // assertions off it.
            var disposed = new TaskPane(new UserControl(), host.Windows[0]);
            host.Add(disposed);
            disposed.Dispose();

            // host's panes in windows 1 and 2, then Microsystems' in windows 1 and 2
            eagleEye.HideEETaskPanes(true);
            // With true, only window 1's Microsystems pane hides; with false, window 2's hides
            // too, and no ObjectDisposedException escapes.
            Assert.Equal(new[] { true, true, false, true }, host.Take(4).Select(p => p.Visible));
            eagleEye.HideEETaskPanes(false);
            Assert.Equal(new[] { true, true, false, false }, host.Take(4).Select(p => p.Visible));
        }

        [Fact]
        public void HideCustomTaskPanesLeavesTheMicrosystemsPanes()
        {
            Program.Join(host).HideCustomTaskPanes(true);
            // Only the host's pane in window 1 hides; both Microsystems panes stay visible.
            Assert.Equal(new[] { false, true, true, true }, host.Select(p => p.Visible));
        }
    }
}
