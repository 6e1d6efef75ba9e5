/*
 * A city object, known only by its address in game memory.
 */
namespace Daltevel.FMSearch.Business.Entities.InGame
{
    public class City : BaseObject
    {
    }
}
