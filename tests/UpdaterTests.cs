/*
 * Tests the updater against a local stub server serving a temporary folder. The static constructor
 * points http_proxy at the stub, so the form's fixed update address is answered from that folder.
 * Serve writes version.txt for a test, and CheckForUpdates clicks the button and waits until the
 * result label is filled.
 */
using BrataNor;
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Tests
{
    public sealed class UpdaterTests : IDisposable
    {
        private static readonly string served = Path.Combine(Path.GetTempPath(), "updates-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The informational version is the value Application.ProductVersion reports, so serving it
        /// makes the check find no update.
        /// </summary>
        private static readonly string programVersion = typeof(Form2).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
        private readonly Ui ui = new Ui();
        private readonly Form2 form = new Form2();

        static UpdaterTests()
        {
            Directory.CreateDirectory(Path.Combine(served, "apps", "update"));
            // Port 0 lets the stub choose a free port, which it returns.
            int port = Stubs.UpdateServer.Start(0, served);
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
        }

        public UpdaterTests()
        {
            form.Show();
        }

        private static void Serve(string version)
        {
            File.WriteAllText(Path.Combine(served, "apps", "update", "version.txt"), version);
        }

        private void CheckForUpdates()
        {
            form.Button2.PerformClick();
            Assert.False(form.Button2.Enabled);
            Assert.Equal("Checking for updates...Standby please", form.Button2.Text);
            // Label2 is set only when a check finishes, on every result path.
            Ui.Until(() => form.Label2.Text != "");
            Assert.Equal(100, form.ProgressBar1.Value);
            Assert.Equal("100%", form.Label1.Text);
            Assert.Equal("You may now close this window", form.Label2.Text);
        }

        [Fact]
        public void CheckFindsNoUpdateWhenTheServerHoldsThisVersion()
        {
            // A trailing newline still matches, since only containment is checked.
            Serve(programVersion + "\n");
            CheckForUpdates();
            Assert.Equal("No updates found!", form.Button2.Text);
            Assert.Empty(ui.Answered);
        }

        [Fact]
        public void CheckDownloadsAnotherVersionAndSaysWhatToDo()
        {
            Serve("9.9.9");
            CheckForUpdates();
            Assert.Equal("Downloading update!", form.Button2.Text);
            Assert.StartsWith("After downloading the update", Assert.Single(ui.Answered));

            Serve(programVersion);
            // Called directly, this works because the bar is already at 100 from the click.
            form.CheckForUpdates();
            Assert.Equal("No updates found!", form.Button2.Text);
        }

        [Fact]
        public void CheckSaysSoWhenTheServerFails()
        {
            // Without version.txt the request fails, which takes the failure path.
            File.Delete(Path.Combine(served, "apps", "update", "version.txt"));
            CheckForUpdates();
            Assert.Equal("Update check failed!", form.Button2.Text);

            // The text is cleared first, so the assertion shows that the direct call set it again.
            form.Button2.Text = "";
            form.CheckForUpdates();
            Assert.Equal("Update check failed!", form.Button2.Text);
        }

        [Fact]
        public void CloseClosesTheWindow()
        {
            form.Button1.PerformClick();
            // Closing a shown, non-modal form disposes it.
            Assert.True(form.IsDisposed);
        }

        public void Dispose()
        {
            ui.Dispose();
        }
    }
}
