using System;
using System.IO;

namespace DortaNex.Tests
{
    internal static class TestFiles
    {
        public static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

        public static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
        }

        /// <summary>
        /// A w x h map: width and height at bytes 12 and 16, then three layers of 2-byte cells. Each
        /// teleport puts its id in the second layer and 3 in the third.
        /// </summary>
        public static byte[] MapBytes(int w, int h, params (int X, int Y, ushort Id)[] teleports)
        {
            int layer = w * h * 2;
            var bytes = new byte[20 + 3 * layer];
            BitConverter.GetBytes(w).CopyTo(bytes, 12);
            BitConverter.GetBytes(h).CopyTo(bytes, 16);
            foreach (var teleport in teleports)
            {
                int cell = 20 + 2 * (teleport.X + teleport.Y * w);
                BitConverter.GetBytes(teleport.Id).CopyTo(bytes, cell + layer);
                bytes[cell + 2 * layer] = 3;
            }
            return bytes;
        }
    }
}
