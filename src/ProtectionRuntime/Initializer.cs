/*
 * Run returns at once without touching the static initialized flag.
 */
namespace ProtectionRuntime
{
	class Initializer
	{
		internal static void Run()
		{
		}

		private static bool initialized = false;
	}
}
