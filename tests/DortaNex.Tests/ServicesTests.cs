/*
 * Tests the services built by ServiceModule: finding teleports in map files, looking up map names
 * and watching directories. Services() also gives MapMonitorTests its kernel.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DortaNex.Foundation;
using DortaNex.Services;
using DortaNex.Services.Contacts;
using Ninject;
using Xunit;

namespace DortaNex.Tests
{
    public class ServicesTests
    {
        internal static IKernel Services()
        {
            IKernel kernel = new StandardKernel();
            new ServiceModule(kernel).Initialize();
            return kernel;
        }

        [Fact]
        public async Task FindTeleAsyncListsTeleportCellsWithTheirTypes()
        {
            string map = Path.Combine(TestFiles.NewFolder(), "100.dat");
            // On this 4 x 3 map a cell's index is X + Y * 4, so (3, 0) is 3, (0, 1) is 4 and (1,
            // 2) is 9. The expected list follows that order, and the unknown id 1 comes back as
            // None.
            File.WriteAllBytes(map, TestFiles.MapBytes(4, 3, (1, 2, 12002), (3, 0, 12000), (0, 1, 1)));
            var finder = Services().Get<IMapTeleFinder>();

            IEnumerable<MapTele> teleports = await finder.FindTeleAsync(map);

            Assert.Equal(
                new[] { (MapTeleType.DownStair, 3, 0), (MapTeleType.None, 0, 1), (MapTeleType.UpStair, 1, 2) },
                teleports.Select(teleport => (teleport.Type, (int)teleport.X, (int)teleport.Y)));
            Assert.Empty(await finder.FindTeleAsync(map + ".missing"));

            // A map still being written is shorter than its header or layers imply.
            File.WriteAllBytes(map, TestFiles.MapBytes(4, 3, (1, 2, 12002)).Take(60).ToArray());
            // The full map is 20 + 3 * 24 = 92 bytes, so 60 bytes end inside the second layer, and
            // the finder must return nothing rather than throw.
            Assert.Empty(await finder.FindTeleAsync(map));
            File.WriteAllBytes(map, new byte[10]);
            // Ten bytes fall short even of the 20-byte header.
            Assert.Empty(await finder.FindTeleAsync(map));
        }

        [Fact]
        public void GetMapNameLooksUpTheMapFileNumber()
        {
            // Written to the working directory before the kernel is built. A blank name, a path
            // with no number and an unknown number all give an empty string.
            File.WriteAllText("mapName.json", "{ \"100\": \"Town\", \"101\": \" \" }");
            var mapNameService = Services().Get<IMapNameService>();

            Assert.Equal("Town", mapNameService.GetMapName("map/1/100.dat"));
            Assert.Equal("", mapNameService.GetMapName(" "));
            Assert.Equal("", mapNameService.GetMapName("map/1/101.dat"));
            Assert.Equal("", mapNameService.GetMapName("map/1/999.dat"));
        }

        [Fact]
        public async Task FileMonitorReportsSubfolderChangesAndRefusesAnUnknownUnhook()
        {
            string root = TestFiles.NewFolder();
            string file = Path.Combine(Directory.CreateDirectory(Path.Combine(root, "sub")).FullName, "1.dat");
            File.WriteAllText(file, "a");
            var changed = new TaskCompletionSource<string>();

            using (var fileMonitor = new FileMonitor())
            {
                // The changed file lies in a subfolder, so the hook must watch subfolders too and
                // report the file's full path.
                fileMonitor.Hook(root, "*.dat", path => changed.TrySetResult(path));
                File.AppendAllText(file, "b");

                Assert.Same(changed.Task, await Task.WhenAny(changed.Task, Task.Delay(TestFiles.Timeout)));
                Assert.Equal(file, await changed.Task);
                // Unhook takes the directory that was hooked; a subfolder of it was never hooked,
                // so it throws.
                Assert.Throws<KeyNotFoundException>(() => fileMonitor.Unhook(Path.Combine(root, "sub")));
            }
        }
    }
}
