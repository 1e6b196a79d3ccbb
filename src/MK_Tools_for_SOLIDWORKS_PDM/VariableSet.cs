/*
 * Holds one variable's settings in public fields; the constructor only runs the runtime
 * initializer and leaves every field at its default.
 */
namespace MK_Tools_for_SOLIDWORKS_PDM
{
    class VariableSet
    {
        public string variableName;
        public int variableID, sonderfelder;
        public bool versionsfrei, pflichtwert, eindeutig;
        public string versionsfreiTyp, vartype;

        public VariableSet()
        {
            ProtectionRuntime.Initializer.Run();
        }
    }
}
