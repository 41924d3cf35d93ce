/*
 * A synced record that has only the common BaseDataObject fields.
 */
using LANTAVO.Models.DataObjects.Base;

namespace LANTAVO.Models.DataObjects
{
    public class Movement : BaseDataObject
    {
    }
}
