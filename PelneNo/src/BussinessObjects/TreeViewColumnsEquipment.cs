/*
 * Column identifiers for the equipment tree view, with None as zero.
 */
namespace PelneNo.BussinessObjects {
	public enum TreeViewColumnsEquipment
	{
		None = 0,
		Id,
		Name,
		SerialNumber,
		InvertoryNumber,
		TakenIntoEvidence,
		Revision,
		NextRevision,
		SortingKey
	}

}
