/*
 * Common fields for stored data objects: a string id and version, creation and update timestamps
 * with offsets, and a deleted flag.
 */
#region Imports
using System;
#endregion

namespace LANTAVO.Models.DataObjects.Base
{
    public interface IBaseDataObject
    {
        string Id { get; set; }

        string Version { get; set; }

        DateTimeOffset CreatedAt { get; set; }

        DateTimeOffset UpdatedAt { get; set; }

        bool Deleted { get; set; }
    }
}
