/*
 * Holds one record of public string fields with no behavior or validation; every field stays null
 * until assigned.
 */
namespace MK_Tools_for_SOLIDWORKS_PDM
{
	class Tresordaten
	{
		public string Datenbank;
		public string Tresorname;
		public string Port;
		public string TresorID;
		public string ArchivServerName;
		public string ArchivRootpfadDatenbank;
		public string ArchivRootpfad;
		public string PfadLokaleTresoransicht;
		public string OrderData;
		public string TimeStamp;
	}
}
