/*
 * Starts the fm program from the test output folder, feeds it save lines and later commands, and
 * checks what FMContext reads from it, along with the shortlist byte layout. xUnit makes a fresh
 * instance for each test and calls Dispose after it, which kills any process that was started.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Daltevel.FMSearch.Business.Entities.InGame;
using Daltevel.FMSearch.Interface;
using Xunit;

namespace Daltevel.FMSearch.Tests
{
    public class FMContextTests : IDisposable
    {
        private Process fm;

        private void StartFM(params string[] save)
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, save);

            // With no lines the program gets no argument and starts without a saved game. Reading
            // its first output line waits until its memory is set up.
            this.fm = Process.Start(new ProcessStartInfo(Path.Combine(AppContext.BaseDirectory, "fm"), save.Length > 0 ? file : "")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            this.fm.StandardOutput.ReadLine();
        }

        private void Send(string line)
        {
            this.fm.StandardInput.WriteLine(line);
            // Waiting for the echoed line makes the change visible before the next assertion.
            this.fm.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            this.fm?.Kill();
            this.fm?.WaitForExit();
        }

        [Fact]
        public void LoadGameFindsFMAndItsVersion()
        {
            FMContext context = new FMContext();
            // This assumes no other fm process is running.
            Assert.False(context.LoadGame());

            StartFM();
            Assert.True(context.LoadGame());
            Assert.Equal("11.3.0", context.GetCurrentFMVersion());
            Assert.False(context.FMLoaded());
        }

        [Fact]
        public void LoadDataReadsTheSavedGame()
        {
            StartFM("date 2011-02-14", "Players 1001", "Players 1002", "Teams 1", "NonPlayingStaff 1", "HumanManagers 1", "Weather 1");
            FMContext context = new FMContext();
            Assert.True(context.LoadGame());
            Assert.True(context.FMLoaded());
            context.LoadData();

            Assert.Equal(new[] { 1001, 1002 }, context.Players.ConvertAll(p => p.ID));
            Assert.Empty(context.Countries);
            Assert.Single(context.Weather);
            Assert.Equal(new DateTime(2011, 2, 14), context.IngameDate);

            Assert.Null(context.ActivePlayerObject);
            Send("show Players 2");
            // Assert.Same shows that the active object is the instance from the loaded list, not a
            // new copy.
            Assert.Same(context.Players[1], context.ActivePlayerObject);
            Assert.Null(context.ActiveTeamObject);
            Send("show NonPlayingStaff 1");
            Assert.Same(context.NonPlayingStaff[0], context.ActiveStaffObject);
            Send("show Teams 1");
            Assert.Same(context.Teams[0], context.ActiveTeamObject);
            Send("show HumanManagers 1");
            Assert.Same(context.HumanManagers[0], context.ActiveHumanManager);

            Send("Players 1003");
            context.Dispose();
            // Loaded lists are snapshots: the player added after loading appears only once Dispose
            // and LoadData rebuild them.
            Assert.Null(context.HumanManagers);
            context.LoadData();
            Assert.Equal(1003, context.Players[2].ID);
        }

        [Fact]
        public void CreateShortlistWritesTheFlsLayout()
        {
            Player first = new Player { ID = 300 };

            // After the fixed header come the name length 2 and its UTF-16 letters, then the count
            // 3 and each ID as a little-endian int32 (300 is 2C 01 00 00). The repeated player is
            // kept. Reading up to 99 bytes checks that the stream holds just these 46 bytes,
            // starting from its beginning.
            Assert.Equal(new byte[]
            {
                0x02, 0x01, 0x66, 0x6C, 0x73, 0x2E, 0x01, 0x00, 0x00, 0x01, 0xC0, 0xD6, 0x64, 0x00,
                2, 0, 0, 0, 0x41, 0, 0x62, 0, 0, 0,
                3, 0, 0, 0, 0x2C, 1, 0, 0, 7, 0, 0, 0, 0x2C, 1, 0, 0, 0, 0, 0, 0
            }, new BinaryReader(Common.CreateShortlist("Ab", new List<Player> { first, new Player { ID = 7 }, first })).ReadBytes(99));
        }
    }
}
