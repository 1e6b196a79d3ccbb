namespace MK_Tools_for_SOLIDWORKS_PDM
{
    /// <summary>
    /// The texts and registry paths that the column view page reads. The program keeps them
    /// hidden from a reader; they are declared here without their text, so they stay empty.
    /// </summary>
    static class Language
    {
        public static readonly string Select, fromTable, NoSubtableSelected, Task, TheTableView, IsReseted, VaultIsOffline;
        public static readonly string HKCU, HKLU, HKLM, SoftwareVault, Name, SQLServerName, SubKey;
        public static readonly string Search, Explorer, Copytree, Movetree, CheckOut, Checkin, UndoCheckout, Contains, WhereUsed, Get, changeState;
    }

    /// <summary>
    /// Further hidden texts of the column view page, declared without their text like Language.
    /// </summary>
    static class Assembly
    {
        public static readonly string Warning, SoftwareVault;
    }
}
