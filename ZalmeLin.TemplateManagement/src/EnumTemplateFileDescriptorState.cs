/*
 * Outcomes of checking a template package; TemplateManager treats only IsValid as usable and
 * rejects Unknown during installs.
 */
namespace ZalmeLin.TemplateManagement
{
    public enum EnumTemplateFileDescriptorState
    {
        Unknown,
        IsValid,
        IsErrorFile,
        IsErrorFileInvalidPackage,
        IsErrorInvalidSchemaVersion,
        IsErrorInvalidSchemaName,
        IsErrorInvalidTemplateDescriptor
    }
}
