/*
 * Gives the interface one object through which to attach to the running game and read its data.
 * LoadGame creates a GameManager on first use and checks the process and game. FMLoaded and
 * GetCurrentFMVersion delegate to that manager, so LoadGame must run before them. LoadData creates
 * an ObjectManager, loads it and copies its entity lists into the public properties. The Active*
 * properties match Global.getObjectAddress, adjusted by a fixed offset for each type, against the
 * loaded entities' memory addresses, so LoadData must run before them. Dispose drops the
 * ObjectManager and every list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daltevel.FMSearch.Business.Managers;
using Daltevel.FMSearch.Business.Entities.InGame;

namespace Daltevel.FMSearch.Interface
{
    public class FMContext : IDisposable
    {
        /// <summary>
        /// Created lazily by LoadData. The Active* lookups search this manager's lists rather than
        /// the public properties, so reassigning a property does not change what they find.
        /// </summary>
        ObjectManager objectManager;
        /// <summary>
        /// Created lazily by LoadGame and reused by later calls.
        /// </summary>
        GameManager gameManager;

        public FMContext()
        {

        }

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

        /// <summary>
        /// Read from Global on each access; nothing in this class sets it.
        /// </summary>
        public DateTime IngameDate
        {
            get
            {
                return Global.IngameDate;
            }
        }

        public bool LoadGame()
        {
            if (this.gameManager == null)
            {
                this.gameManager = new GameManager();
            }

            return this.gameManager.CheckProcessAndGame();
        }

        public bool FMLoaded()
        {
            return this.gameManager.FMLoaded();
        }

        public string GetCurrentFMVersion()
        {
            return this.gameManager.GetCurrentFMVersion();
        }

        public void LoadData()
        {
            if (this.objectManager == null)
            {
                this.objectManager = new ObjectManager();
            }

            // Load is called on every LoadData, not only when the manager is first created. The
            // properties below are then reassigned from the manager's lists.
            this.objectManager.Load();

            this.Countries = this.objectManager.Countries;
            this.Players = this.objectManager.Players;
            this.Clubs = this.objectManager.Clubs;
            this.Teams = this.objectManager.Teams;
            this.Continents = this.objectManager.Continents;
            this.Cities = this.objectManager.Cities;
            this.Stadiums = this.objectManager.Stadiums;
            this.NonPlayingStaff = this.objectManager.NonPlayingStaff;
            this.HumanManagers = this.objectManager.HumanManagers;
            this.Leagues = this.objectManager.Leagues;
            this.Weather = this.objectManager.Weather;
        }

        public Player ActivePlayerObject
        {
            get
            {
                // With a pointer of 1000, the player whose MemoryAddress is 764 is returned. No
                // match gives null, and Single throws if more than one player matches.
                int objPointer = Global.getObjectAddress;

                if (this.objectManager.Players.Where(a => a.MemoryAddress == objPointer - 236).Count() > 0)
                {
                    return this.objectManager.Players.Where(a => a.MemoryAddress == objPointer - 236).Single();
                }

                return null;
            }
        }

        public Staff ActiveStaffObject
        {
            get
            {
                // Same lookup as ActivePlayerObject, but over NonPlayingStaff with an offset of
                // 56. A pointer of 1000 matches MemoryAddress 944.
                int objPointer = Global.getObjectAddress;

                if (this.objectManager.NonPlayingStaff.Where(a => a.MemoryAddress == objPointer - 56).Count() > 0)
                {
                    return this.objectManager.NonPlayingStaff.Where(a => a.MemoryAddress == objPointer - 56).Single();
                }

                return null;
            }
        }

        public Team ActiveTeamObject
        {
            get
            {
                // Teams are matched against the pointer itself, with no offset.
                int objPointer = Global.getObjectAddress;

                if (this.objectManager.Teams.Where(a => a.MemoryAddress == objPointer).Count() > 0)
                {
                    return this.objectManager.Teams.Where(a => a.MemoryAddress == objPointer).Single();
                }

                return null;
            }
        }

        public HumanManager ActiveHumanManager
        {
            get
            {
                // Same lookup pattern with an offset of 612. A pointer of 1000 matches
                // MemoryAddress 388.
                int objPointer = Global.getObjectAddress;

                if (this.objectManager.HumanManagers.Where(a => a.MemoryAddress == objPointer - 612).Count() > 0)
                {
                    return this.objectManager.HumanManagers.Where(a => a.MemoryAddress == objPointer - 612).Single();
                }

                return null;
            }
        }

        public void Dispose()
        {
            // Because the field is null again, a later LoadData creates a new ObjectManager. Until
            // then, the Active* properties cannot be used.
            this.objectManager = null;
            
            this.Countries = null;
            this.Players = null;
            this.Clubs = null;
            this.Teams = null;
            this.Continents = null;
            this.Cities = null;
            this.Stadiums = null;
            this.NonPlayingStaff = null;
            this.HumanManagers = null;
            this.Leagues = null;
            this.Weather = null;
        }
    }
}
