/*
 * Plain record pairing a name with a path, with no logic of its own.
 */
namespace MK_Tools_for_SOLIDWORKS_PDM
{
    class LinkSettings
    {
        public string name { get; set; }
        public string path { get; set; }
    }
}
