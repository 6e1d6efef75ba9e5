// A stand-in for the game, not the game: a process named fm that holds a saved game where
// version 11.3.0 keeps it. Its lines (README.md) come from the save and then standard input.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

static class Program
{
    const int Database = 0x10000100;
    static readonly string[] Lists = { "Countries", "Players", "Clubs", "Teams", "Continents", "Cities", "Stadiums", "NonPlayingStaff", "HumanManagers", "Leagues", "Weather" };
    static int next = 0x10200000;

    [DllImport("libc")]
    static extern nint mmap(nint address, nuint length, int prot, int flags, int fd, nint offset);

    static void Main(string[] args)
    {
        mmap(0x10000000, 16 << 20, 3, 0x100022, -1, 0);
        Marshal.Copy("11.3.0"u8.ToArray(), 0, 0x10000000, 6);

        for (int i = 0; i < Lists.Length; i++)
        {
            Marshal.WriteInt32(Database + i * 8, 0x10010000 + i * 0x10000);
            Marshal.WriteInt32(Database + i * 8 + 4, 0x10010000 + i * 0x10000);
        }

        if (args.Length > 0)
        {
            Marshal.WriteInt32(0x10000018, Database);

            foreach (string line in File.ReadAllLines(args[0]))
            {
                Apply(line);
            }
        }

        Console.WriteLine("fm runs");

        string input;

        while ((input = Console.ReadLine()) != null)
        {
            Apply(input);
            Console.WriteLine("applied: " + input);
        }

        Thread.Sleep(Timeout.Infinite);
    }

    static void Apply(string line)
    {
        string[] words = line.Split(' ');

        if (words[0] == "date")
        {
            DateTime date = DateTime.Parse(words[1]);
            Marshal.WriteInt16(0x10000010, (short)(date.DayOfYear - 1));
            Marshal.WriteInt16(0x10000012, (short)date.Year);
        }
        else if (words[0] == "show")
        {
            int shown = Marshal.ReadInt32(Marshal.ReadInt32(Database + Array.IndexOf(Lists, words[1]) * 8) + (int.Parse(words[2]) - 1) * 4);
            Marshal.WriteInt32(0x10000014, shown + (words[1] == "Players" ? 236 : words[1] == "NonPlayingStaff" ? 56 : words[1] == "HumanManagers" ? 612 : 0));
        }
        else
        {
            int end = Database + Array.IndexOf(Lists, words[0]) * 8 + 4;
            next += 1024;
            Marshal.WriteInt32(next + 4, int.Parse(words[1]));
            Marshal.WriteInt32(Marshal.ReadInt32(end), next);
            Marshal.WriteInt32(end, Marshal.ReadInt32(end) + 4);
        }
    }
}
