/*
 * Delegate signatures for equipment template update, save and cancel-edit events, all carrying
 * EquipmentTemplateControlEventArgs.
 */
namespace PelneNo.Events {
    public delegate void EquipmentTemplateUpdateEventHandler(object sender, EquipmentTemplateControlEventArgs e);
    public delegate void EquipmentTemplateSaveEventHandler(object sender, EquipmentTemplateControlEventArgs e);
    public delegate void EquipmentTemplateCancelEditEventHandler(object sender, EquipmentTemplateControlEventArgs e);
    
}
