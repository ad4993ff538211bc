/*
 * Holds one picked file's name, content type and whole contents in memory.
 */
namespace SNAP.Portal.Components.Forms.SnapLabelledInputFile;

public record SnapInputFile(string FileName, string ContentType, byte[] Bytes);
