/*
 * Plain data holder: three public string fields, with no logic or validation.
 */
namespace MK_Tools_for_SOLIDWORKS_PDM
{
    class BlockAttribute
    {
        public string block;
        public string attribut;
        public string erweiterung;
    }
}
