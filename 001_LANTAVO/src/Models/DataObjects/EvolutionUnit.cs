/*
 * Declares two units with implicit values zero and one in declaration order.
 */
namespace LANTAVO.Models.DataObjects
{
    public enum EvolutionUnit
    {
        kgs,
        cms
    }
}
