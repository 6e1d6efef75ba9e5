/*
 * Builds an in-memory shortlist file from a name and a list of players. The file holds a fixed
 * header, the name's length and its two-byte characters, two zero bytes, the player count, each
 * player ID as four little-endian bytes, and then a trailing zero. The two private helpers produce
 * the integer and string bytes that the writer emits.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Daltevel.FMSearch.Business.Entities.InGame;

namespace Daltevel.FMSearch.Interface
{
    public static class Common
    {
        public static MemoryStream CreateShortlist(string name, List<Player> players)
        {
            int[] ids = players.Select(p => p.ID).ToArray();

            MemoryStream ms = new MemoryStream();

            // leaveOpen is true so that disposing the writer keeps the stream open for the caller,
            // who then owns it and must dispose it.
            using (BinaryWriter bw = new BinaryWriter(ms, System.Text.Encoding.UTF8, true))
            {
                // Start of fls file
                bw.Write(new byte[] { 0x02, 0x01, 0x66, 0x6C, 0x73, 0x2E, 0x01, 0x00, 0x00, 0x01, 0xC0, 0xD6, 0x64, 0x00 });

                // Name of file
                bw.Write(FromIntToBytes(name.Length));
                // The length written just before this counts characters, not bytes, so a
                // five-character name is followed by ten bytes.
                bw.Write(FromStringToBytes(name));

                bw.Write(new byte[] { 0x00, 0x00 });

                // Ids of players 
                bw.Write(FromIntToBytes(ids.Length));

                foreach (var id in ids)
                {
                    // Player id
                    bw.Write(FromIntToBytes(id));
                }

                // End of fls file
                bw.Write(0x00);
            }
            
            // Rewinds the stream so the caller reads from the first header byte rather than from
            // the end.
            ms.Position = 0;
            return ms;
        }

        /// <summary>
        /// Packs an int low byte first, so 300 becomes 2C 01 00 00.
        /// </summary>
        private static byte[] FromIntToBytes(int value)
        {
            byte[] num = new byte[4];

            num[0] = (byte)(value & 0x000000ff);
            num[1] = (byte)((value & 0x0000ff00) >> 8);
            num[2] = (byte)((value & 0x00ff0000) >> 16);
            num[3] = (byte)((value & 0xff000000) >> 24);

            return num;
        }

        /// <summary>
        /// Emits two bytes per char, low byte first, so "AB" becomes 41 00 42 00.
        /// </summary>
        private static byte[] FromStringToBytes(string value)
        {
            List<byte> chars = new List<byte>();

            foreach (var c in value.ToCharArray())
            {
                chars.Add((byte)(c & 0xff));
                chars.Add((byte)(c >> 8));
            }

            return chars.ToArray();
        }
    }
}
