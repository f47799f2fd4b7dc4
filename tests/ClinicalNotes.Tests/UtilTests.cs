/*
 * Tests Util's configuration-based path lookups, its assembly loading and type resolution, and a
 * StatusCheckService whose registered callbacks run while a Windows Forms message loop is active.
 * The assembly attribute runs tests one at a time, so the type-resolution test's "not yet loaded"
 * checks are not affected by another test's loading. The status test runs a real message loop, and
 * a timer unregisters a callback, stops the service, and closes the form in turn.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Janus.Windows.UI.CommandBars;
using MinoTia.ClinicalNotes.Services;
using MinoTia.ClinicalNotes.Utilities;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MinoTia.ClinicalNotes.Tests
{
    public class UtilTests
    {
        [Fact]
        public void ConfiguredPathsAreBuiltFromTheSettings()
        {
            // ClinicalNotes.RootDir is not set, so the root is the library's own folder.
            string root = Path.GetDirectoryName(typeof(Util).Assembly.Location) + Path.DirectorySeparatorChar;

            // The same setting "data/notes.xml" is resolved three ways: GetPathRR prefixes the
            // root folder, GetPathCR prefixes root plus "config" and a separator, and GetPathAbs
            // returns the value unchanged.
            Assert.Equal(root + "data/notes.xml", Util.GetPathRR("Test.NotesPath", "notes file"));
            Assert.Equal(root + "config" + Path.DirectorySeparatorChar + "data/notes.xml", Util.GetPathCR("Test.NotesPath", "notes file"));
            Assert.Equal("data/notes.xml", Util.GetPathAbs("Test.NotesPath", "notes file"));
            Assert.Equal("Clinical Notes", Util.ApplicationName);
            Assert.Equal("Clinical Notes", Util.Application);

            // For a missing key the message is built from the description argument, and GetPathAbs
            // throws exactly Exception rather than ArgumentException.
            ArgumentException missing = Assert.Throws<ArgumentException>(() => Util.GetPathRR("Test.Missing", "notes file"));
            Assert.Equal("The notes file is missing from the configuration file!", missing.Message);
            Assert.Throws<ArgumentException>(() => Util.GetPathCR("Test.Missing", "notes file"));
            Assert.Equal("The notes file is missing from the configuration file!",
                Assert.Throws<Exception>(() => Util.GetPathAbs("Test.Missing", "notes file")).Message);
        }

        [Fact]
        public void TypesResolveFromAssembliesLoadedThroughGetAssembly()
        {
            string typeName = typeof(UICommandManager).FullName;
            // An unloadable file gives null instead of an exception, and the type cannot be
            // resolved until its assembly is loaded through GetAssembly.
            Assert.Null(Util.GetAssembly("no-such-plugin.dll"));
            Assert.Null(Util.GetType(typeName));

            string path = typeof(UICommandManager).Assembly.Location;
            Assert.NotNull(Util.GetAssembly(path));
            Assert.Equal(typeName, Util.GetType(typeName).FullName);
            // Util's own type resolves without any GetAssembly call.
            Assert.Same(typeof(Util), Util.GetType(typeof(Util).FullName));
            Assert.Null(Util.GetType("No.Such.Type"));
        }

        [Fact]
        public void StatusChecksRunOnIdleUntilUnregisteredOrStopped()
        {
            StatusCheckService service = new StatusCheckService();
            int first = 0, second = 0, ticks = 0;
            int[] atUnregister = null, atStop = null;
            object sender = null;
            service.Register("first", delegate(object s, object args) { first++; sender = s; });
            service.Register("second", delegate { second++; });

            Form form = new Form();
            Timer timer = new Timer();
            timer.Interval = 20;
            // Ticks come about every 20 ms: tick 5 unregisters "second", tick 10 stops the
            // service, and tick 15 ends the loop.
            timer.Tick += delegate
            {
                ticks++;
                if (ticks == 5)
                {
                    service.Unregister("second");
                    atUnregister = new[] { first, second };
                }
                else if (ticks == 10)
                {
                    service.Stop();
                    atStop = new[] { first, second };
                }
                else if (ticks == 15)
                {
                    form.Close();
                }
            };
            form.Load += delegate { timer.Start(); };
            service.Start();
            Application.Run(form);
            timer.Dispose();

            Assert.Same(service, sender);
            // "second" stays frozen after it is unregistered, and "first" keeps increasing until
            // Stop and then stays the same.
            Assert.True(atUnregister[0] > 0 && atUnregister[1] > 0);
            Assert.True(atStop[0] > atUnregister[0]);
            Assert.Equal(atUnregister[1], second);
            Assert.Equal(atStop[0], first);
        }
    }
}
