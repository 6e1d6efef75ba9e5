/*
 * Builds eleven lists of in-game objects from the database whose address is stored at a fixed
 * location. Load reads that address, fills each list from its numbered slot with objects that hold
 * only their addresses, and then reads each player's ID. Each call replaces every list with new
 * objects.
 */
using System;
using System.Collections.Generic;
using Daltevel.FMSearch.Business.Entities.InGame;

namespace Daltevel.FMSearch.Business.Managers
{
    /// <summary>
    /// The database holds each list as the address of its first object pointer and the address
    /// just past its last.
    /// </summary>
    public class ObjectManager
    {
        public List<Country> Countries { get; set; }

        public List<Player> Players { get; set; }

        public List<Club> Clubs { get; set; }

        public List<Team> Teams { get; set; }

        public List<Continent> Continents { get; set; }

        public List<City> Cities { get; set; }

        public List<Stadium> Stadiums { get; set; }

        public List<Staff> NonPlayingStaff { get; set; }

        public List<HumanManager> HumanManagers { get; set; }

        public List<League> Leagues { get; set; }

        public List<Weather> Weather { get; set; }

        public void Load()
        {
            int database = ProcessManager.ReadInt32(GameManager.DatabaseAddress);

            this.Countries = ReadList<Country>(database, 0);
            this.Players = ReadList<Player>(database, 1);
            this.Clubs = ReadList<Club>(database, 2);
            this.Teams = ReadList<Team>(database, 3);
            this.Continents = ReadList<Continent>(database, 4);
            this.Cities = ReadList<City>(database, 5);
            this.Stadiums = ReadList<Stadium>(database, 6);
            this.NonPlayingStaff = ReadList<Staff>(database, 7);
            this.HumanManagers = ReadList<HumanManager>(database, 8);
            this.Leagues = ReadList<League>(database, 9);
            this.Weather = ReadList<Weather>(database, 10);

            foreach (var player in this.Players)
            {
                // The ID is the int32 four bytes into the player object, which costs one extra
                // read per player.
                player.ID = ProcessManager.ReadInt32(player.MemoryAddress + 4);
            }
        }

        private static List<T> ReadList<T>(int database, int index) where T : BaseObject, new()
        {
            int first = ProcessManager.ReadInt32(database + index * 8);
            // Each slot is 8 bytes: begin at index × 8 and end 4 bytes later. Example: begin
            // 0x10020000 and end 0x10020008 give 8 bytes, two pointers and so two objects. Equal
            // begin and end give an empty list.
            byte[] pointers = ProcessManager.ReadBytes(first, ProcessManager.ReadInt32(database + index * 8 + 4) - first);
            List<T> list = new List<T>();

            // Each pointer takes 4 bytes, so addresses are read as 32-bit values.
            for (int i = 0; i < pointers.Length; i += 4)
            {
                list.Add(new T { MemoryAddress = BitConverter.ToInt32(pointers, i) });
            }

            return list;
        }
    }
}
