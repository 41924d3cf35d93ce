/*
 * Declares three levels numbered zero to two; lowercase names make ToString return lowercase text.
 */
namespace LANTAVO.Models.DataObjects
{
    public enum HardnessLevelEnum
    {
        facile,
        medium,
        difficile
    }
}
