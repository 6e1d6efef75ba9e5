/*
 * Reads game-wide values from the game's memory each time a property is read, so values follow the
 * game without a reload.
 */
using System;
using Daltevel.FMSearch.Business.Managers;

namespace Daltevel.FMSearch.Business.Entities.InGame
{
    public static class Global
    {
        /// <summary>
        /// The day of the year counted from 0, then the year.
        /// </summary>
        public static DateTime IngameDate
        {
            get
            {
                byte[] date = ProcessManager.ReadBytes(GameManager.DateAddress, 4);

                // Example: day 44 and year 2011 give 1 January 2011 plus 44 days, which is 14
                // February 2011.
                return new DateTime(BitConverter.ToInt16(date, 2), 1, 1).AddDays(BitConverter.ToInt16(date, 0));
            }
        }

        public static int getObjectAddress
        {
            get
            {
                return ProcessManager.ReadInt32(GameManager.ObjectAddress);
            }
        }
    }
}
