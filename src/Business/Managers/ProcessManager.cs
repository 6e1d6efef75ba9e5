/*
 * Reads another process's memory through Linux's /proc/<pid>/mem, opening the file afresh for each
 * read. FMProcess must be set first.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Daltevel.FMSearch.Business.Managers
{
    public static class ProcessManager
    {
        public static Process FMProcess { get; set; }

        public static byte[] ReadBytes(int address, int count)
        {
            byte[] buffer = new byte[count];

            using (FileStream fs = new FileStream("/proc/" + FMProcess.Id + "/mem", FileMode.Open, FileAccess.Read))
            {
                // The uint cast makes addresses from 0x80000000 upward seek forward instead of to
                // a negative offset.
                fs.Seek((uint)address, SeekOrigin.Begin);
                fs.ReadExactly(buffer);
            }

            return buffer;
        }

        public static int ReadInt32(int address)
        {
            return BitConverter.ToInt32(ReadBytes(address, 4), 0);
        }
    }
}
