/*
 * How a file attachment is packed: not packed, LZMA, or GZIP.
 */
namespace PelneNo.Components
{
    public enum FileAttachmentPackMethod
    {
        None,
        LZMA,
        GZIP
    }
}
