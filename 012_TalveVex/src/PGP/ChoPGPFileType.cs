/*
 * Lists three file types with fixed values; Binary is 0, so it is the default value.
 */
namespace TalveVex.PGP
{
    public enum ChoPGPFileType
    {
        Binary = 0,
        Text = 1,
        UTF8 = 2
    }
}
