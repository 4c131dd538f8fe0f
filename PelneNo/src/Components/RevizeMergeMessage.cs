/*
 * Result codes of a merge, grouped in blocks of ten by node kind. Customer codes start at 0, place
 * codes at 10 and equipment codes at 20.
 */
namespace PelneNo.Components {
    public enum RevizeMergeMessage
    {
        CustomerNotExists = 0,
        CustomerAdded = 1,

        PlaceNotExists = 10,
        PlaceAdded = 11,
        PlaceMerged = 12,
        PlaceHasChilds = 13,
        PlaceHasEquipments = 14,

        EquipmentNotExists = 20,
        EquipmentAdded = 21,
        EquipmentMoved = 22,
        EquipmentArchived = 23,
        EquipmentValuesChanged = 24,
        EquipmentNotCreated = 25,
        EquipmentNotMoved = 26

    }
}
