/*
 * Reads a map file and reports the cells of its third layer whose first byte equals 3. Each
 * reported cell is tagged by looking up the 16-bit value at the same cell in the second layer in a
 * fixed table of stair ids. The whole file is read first. Then its width and height are taken from
 * the header and checked against the file length before any cell is indexed, so a file that is too
 * short gives an empty result instead of an exception.
 */
using DortaNex.Foundation;
using DortaNex.Services.Contacts;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace DortaNex.Services
{
    public class MapTeleFinder : IMapTeleFinder
    {
        /// <summary>
        /// Maps a cell id to its stair direction. Ids missing from this table are still reported,
        /// with MapTeleType.None, rather than skipped.
        /// </summary>
        private readonly IReadOnlyDictionary<ushort, MapTeleType> _stairs = new Dictionary<ushort, MapTeleType>
        {
            [12002] = MapTeleType.UpStair,
            [12003] = MapTeleType.UpStair,
            [13269] = MapTeleType.UpStair,
            [13271] = MapTeleType.UpStair,
            [13273] = MapTeleType.UpStair,
            [13275] = MapTeleType.UpStair,
            [13997] = MapTeleType.UpStair,
            [13999] = MapTeleType.UpStair,
            [15562] = MapTeleType.UpStair,
            [15888] = MapTeleType.UpStair,
            [15890] = MapTeleType.UpStair,
            [15892] = MapTeleType.UpStair,

            [17953] = MapTeleType.UpStair,
            [17955] = MapTeleType.UpStair,
            [17957] = MapTeleType.UpStair,
            [17959] = MapTeleType.UpStair,
            [17961] = MapTeleType.UpStair,
            [17963] = MapTeleType.UpStair,
            [17965] = MapTeleType.UpStair,
            [17967] = MapTeleType.UpStair,
            [17969] = MapTeleType.UpStair,
            [17971] = MapTeleType.UpStair,
            [17973] = MapTeleType.UpStair,
            [17975] = MapTeleType.UpStair,
            [17977] = MapTeleType.UpStair,
            [17979] = MapTeleType.UpStair,
            [17981] = MapTeleType.UpStair,
            [17983] = MapTeleType.UpStair,
            [17985] = MapTeleType.UpStair,
            [17987] = MapTeleType.UpStair,
            [17989] = MapTeleType.UpStair,
            [17991] = MapTeleType.UpStair,
            [17993] = MapTeleType.UpStair,
            [17995] = MapTeleType.UpStair,
            [17997] = MapTeleType.UpStair,
            [17999] = MapTeleType.UpStair,

            [16612] = MapTeleType.UpStair,
            [16613] = MapTeleType.UpStair,
            [16614] = MapTeleType.UpStair,
            [16615] = MapTeleType.UpStair,

            [12000] = MapTeleType.DownStair,
            [12001] = MapTeleType.DownStair,
            [13268] = MapTeleType.DownStair,
            [13270] = MapTeleType.DownStair,
            [13272] = MapTeleType.DownStair,
            [13274] = MapTeleType.DownStair,
            [13996] = MapTeleType.DownStair,
            [13998] = MapTeleType.DownStair,
            [15561] = MapTeleType.DownStair,
            [15887] = MapTeleType.DownStair,
            [15889] = MapTeleType.DownStair,
            [15891] = MapTeleType.DownStair,

            [17952] = MapTeleType.DownStair,
            [17954] = MapTeleType.DownStair,
            [17956] = MapTeleType.DownStair,
            [17958] = MapTeleType.DownStair,
            [17960] = MapTeleType.DownStair,
            [17962] = MapTeleType.DownStair,
            [17964] = MapTeleType.DownStair,
            [17966] = MapTeleType.DownStair,
            [17968] = MapTeleType.DownStair,
            [17970] = MapTeleType.DownStair,
            [17972] = MapTeleType.DownStair,
            [17974] = MapTeleType.DownStair,
            [17976] = MapTeleType.DownStair,
            [17978] = MapTeleType.DownStair,
            [17980] = MapTeleType.DownStair,
            [17982] = MapTeleType.DownStair,
            [17984] = MapTeleType.DownStair,
            [17986] = MapTeleType.DownStair,
            [17988] = MapTeleType.DownStair,
            [17990] = MapTeleType.DownStair,
            [17992] = MapTeleType.DownStair,
            [17994] = MapTeleType.DownStair,
            [17996] = MapTeleType.DownStair,
            [17998] = MapTeleType.DownStair,

            [16610] = MapTeleType.DownStair,
            [16611] = MapTeleType.DownStair,
            [16626] = MapTeleType.DownStair,
            [16627] = MapTeleType.DownStair,
            [16628] = MapTeleType.DownStair,
            [16629] = MapTeleType.DownStair,
        };

        /// <summary>
        /// Never returns null, because every exit returns the collection created on the next line,
        /// empty or filled.
        /// </summary>
        public async Task<IEnumerable<MapTele>> FindTeleAsync(string map)
        {
            var result = new Collection<MapTele>();

            // This is only read after the try succeeds, because the catch returns.
            byte[] allBytes;
            try
            {
                // FileShare.ReadWrite lets the open succeed even while another process has the
                // file open for writing.
                using (var stream = File.Open(map, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // The whole file is buffered so the header and all three layers can be indexed
                    // directly by offset.
                    allBytes = new byte[stream.Length];
                    await stream.ReadAsync(allBytes, 0, (int)stream.Length);
                }
            }
            catch (IOException e)
            {
                Trace.WriteLine(e);

                // Of the read's failures, only IOException yields an empty result; others propagate
                // to the caller.
                return result;
            }

            // A map still being written may be shorter than its header and three layers; it yields
            // an empty result too.
            if (allBytes.Length < 20)
            {
                return result;
            }

            // Width and height are 32-bit integers at bytes 12 and 16. The 20-byte minimum above
            // keeps both reads in range.
            var w = BitConverter.ToInt32(allBytes, 12);
            var h = BitConverter.ToInt32(allBytes, 16);
            // One layer's size in bytes. With w = 4 and h = 3, layerSize = 24.
            var layerSize = w * h * 2;
            // This covers the largest index the loop reads. With w = 4 and h = 3 the file needs 92
            // bytes, and the last cell (3, 2) sits at offset 90, so its two-byte read one layer
            // back ends well inside.
            if (allBytes.Length < 20 + 3 * layerSize)
            {
                return result;
            }

            // Rows are the outer loop and columns the inner one, so results come out in row order.
            foreach (var j in Enumerable.Range(0, h))
            {
                foreach (var i in Enumerable.Range(0, w))
                {
                    // Cell (i, j) in the third layer: 20 + 2 * (i + j * w) + 2 * layerSize. For
                    // (1, 2) with w = 4, layerSize = 24: (9 + 24 + 10) * 2 = 86. Only its first
                    // byte is compared.
                    var offset = (i + j * w + layerSize + 10) * 2;
                    if (allBytes[offset] == 3)
                    {
                        // Subtracting layerSize moves to the same cell one layer back: 86 - 24 = 62.
                        var dungeonId = BitConverter.ToUInt16(allBytes, offset - layerSize);

                        // Each match records the looked-up type together with the cell's column i
                        // and row j, both narrowed to ushort.
                        result.Add(new MapTele(_stairs.TryGetValue(dungeonId, out var type) ? type : MapTeleType.None, (ushort)i, (ushort)j));
                    }
                }
            }

            return result;
        }
    }
}
