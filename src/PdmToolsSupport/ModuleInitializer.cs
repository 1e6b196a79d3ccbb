namespace PdmToolsSupport
{
	class ModuleInitializer
	{
		/// <summary>
		/// Has an empty body, so calling it has no effect.
		/// </summary>
		internal static void Initialize()
		{
		}

		private static bool initialized = false;
	}
}
