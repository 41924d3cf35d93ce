/*
 * Declares three colors, implicitly numbered zero to two in declaration order.
 */
namespace LANTAVO.Models.DataObjects
{
    public enum FoodColor
    {
        green,
        orange,
        red
    }
}
