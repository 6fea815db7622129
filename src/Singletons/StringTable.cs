namespace Singletons
{
	/// <summary>
	/// The program's hidden string table is not part of this source, so every lookup throws.
	/// </summary>
	internal static class StringTable
	{
		public static string GetString(int id)
		{
			throw new System.NotSupportedException("The hidden string table is not part of this source.");
		}
	}
}
