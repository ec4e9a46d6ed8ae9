/*
 * Tests the map monitor facade and view model against the real service kernel. Each test points
 * the game root at a fresh temp folder, so the map folder is <root>/map/1. One test drives a real
 * file change through the watcher. The others swap in a recording file monitor, so that a change
 * can be fired by hand and the hook and unhook calls can be read back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using DortaNex.Foundation;
using DortaNex.Module.MapMonitor;
using DortaNex.Services;
using DortaNex.Services.Contacts;
using Ninject;
using Xunit;

namespace DortaNex.Tests
{
    public class MapMonitorTests
    {
        private readonly string _root = TestFiles.NewFolder();
        private readonly IKernel _kernel = ServicesTests.Services();

        public MapMonitorTests()
        {
            // The facade is a singleton created on its first Get, so a test's Rebind of
            // IFileMonitor reaches it only if done before that Get.
            _kernel.Bind<IMapMonitorFacade>().To<MapMonitorFacade>().InSingletonScope();
            ((PersistentSettingsProvider)_kernel.Get<IPersistentSettingsProvider>()).CgRootDirectory = _root;
        }

        private string MapDirectory => Path.Combine(_root, "map", "1");

        [Fact]
        public async Task ChangedMapRaisesItsTeleportsUntilTheLastHandlerLeaves()
        {
            string map = Path.Combine(Directory.CreateDirectory(MapDirectory).FullName, "100.dat");
            // A 2 x 2 map with id 12002 at cell (1, 1), which the finder reports as an up stair.
            byte[] bytes = TestFiles.MapBytes(2, 2, (1, 1, 12002));
            File.WriteAllBytes(map, bytes);
            var facade = _kernel.Get<IMapMonitorFacade>();
            var received = new TaskCompletionSource<IEnumerable<MapTele>>();
            Action<IEnumerable<MapTele>> handler = teleports => received.TrySetResult(teleports);

            facade.MapTeleportsChanged += handler;
            // Rewritten in place in one write, so that no change shows a half-written map.
            using (FileStream stream = File.OpenWrite(map))
            {
                stream.Write(bytes, 0, bytes.Length);
            }

            // Fails after TestFiles.Timeout instead of hanging when no change arrives.
            Assert.Same(received.Task, await Task.WhenAny(received.Task, Task.Delay(TestFiles.Timeout)));
            MapTele teleport = Assert.Single(await received.Task);
            Assert.Equal((MapTeleType.UpStair, 1, 1), (teleport.Type, (int)teleport.X, (int)teleport.Y));

            facade.MapTeleportsChanged -= handler;
            // Removing the only handler must already have unhooked the folder, so a second unhook
            // finds no entry and throws.
            Assert.Throws<KeyNotFoundException>(() => _kernel.Get<IFileMonitor>().Unhook(MapDirectory));
        }

        [Fact]
        public void SecondChangeInsideThePeriodIsDropped()
        {
            var fileMonitor = new RecordingFileMonitor();
            _kernel.Rebind<IFileMonitor>().ToConstant(fileMonitor);
            int raised = 0;

            _kernel.Get<IMapMonitorFacade>().MapTeleportsChanged += teleports => raised++;
            // The file doesn't exist, so its teleport list is empty, yet the first change still
            // raises the event. The second comes at once, inside MonitorMapLargestPeriod, and is
            // dropped.
            fileMonitor.Changed("missing.dat");
            fileMonitor.Changed("missing.dat");

            Assert.Equal(1, raised);
        }

        [Fact]
        public void ViewModelWatchesTheMapFolderWhileShown()
        {
            var fileMonitor = new RecordingFileMonitor();
            _kernel.Rebind<IFileMonitor>().ToConstant(fileMonitor);
            var viewModel = _kernel.Get<MapMonitorViewModel>();

            // Returning true lets a region reuse this view model instead of creating a new one on
            // each navigation.
            Assert.True(viewModel.IsNavigationTarget(null));
            viewModel.OnNavigatedTo(null);
            Assert.Equal(MapDirectory, fileMonitor.Hooked);
            viewModel.OnNavigatedFrom(null);
            Assert.Equal(MapDirectory, fileMonitor.Unhooked);
        }

        private class RecordingFileMonitor : IFileMonitor
        {
            public string Hooked;
            public string Unhooked;
            public Action<string> Changed;

            public void Hook(string directory, string filter, Action<string> fileChangedAction)
            {
                Hooked = directory;
                Changed = fileChangedAction;
            }

            public void Unhook(string directory)
            {
                Unhooked = directory;
            }
        }
    }
}
