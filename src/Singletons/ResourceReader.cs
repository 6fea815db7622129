namespace Singletons
{
	/// <summary>
	/// The program's hidden value table is not part of this source, so every lookup throws.
	/// </summary>
	internal static class ResourceReader
	{
		public static int GetInt32(int id)
		{
			throw new System.NotSupportedException("The hidden value table is not part of this source.");
		}

		public static float GetSingle(int id)
		{
			throw new System.NotSupportedException("The hidden value table is not part of this source.");
		}
	}
}
