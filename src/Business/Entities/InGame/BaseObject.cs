/*
 * The base of the in-game types: the address of an object in game memory.
 */
namespace Daltevel.FMSearch.Business.Entities.InGame
{
    public class BaseObject
    {
        public int MemoryAddress { get; set; }
    }
}
