/*
 * Prints a summary of the running game and saves its players as a shortlist file. It stops early
 * unless the game is found and a saved game is loaded. It then loads the data and prints counts,
 * the in-game date and the objects currently on screen.
 */
using System;
using System.IO;
using Daltevel.FMSearch.Interface;

namespace Daltevel.FMSearch.Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            FMContext context = new FMContext();

            // The || short-circuits, so FMLoaded is asked only after LoadGame succeeds.
            if (!context.LoadGame() || !context.FMLoaded())
            {
                Console.WriteLine("No fm 11.3.0 with a saved game is running.");
                return;
            }

            context.LoadData();

            Console.WriteLine($"fm {context.GetCurrentFMVersion()}, {context.IngameDate:yyyy-MM-dd}");
            Console.WriteLine($"{context.Countries.Count} countries, {context.Players.Count} players, {context.Clubs.Count} clubs, {context.Teams.Count} teams, {context.Continents.Count} continents, {context.Cities.Count} cities, {context.Stadiums.Count} stadiums, {context.NonPlayingStaff.Count} staff, {context.HumanManagers.Count} human managers, {context.Leagues.Count} leagues, {context.Weather.Count} weather");
            Console.WriteLine($"On screen: player {context.ActivePlayerObject?.ID}, staff {context.ActiveStaffObject?.MemoryAddress}, team {context.ActiveTeamObject?.MemoryAddress}, human manager {context.ActiveHumanManager?.MemoryAddress}");

            // With no argument the file goes to players.fls in the working directory, and an
            // existing file is overwritten.
            File.WriteAllBytes(args.Length > 0 ? args[0] : "players.fls", Common.CreateShortlist("Players", context.Players).ToArray());
        }
    }
}
