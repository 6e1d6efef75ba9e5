/*
 * A player object: its address plus the ID read 4 bytes into it.
 */
namespace Daltevel.FMSearch.Business.Entities.InGame
{
    public class Player : BaseObject
    {
        public int ID { get; set; }
    }
}
