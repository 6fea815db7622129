/*
 * Writes the exception's ToString text and then each context value on its own indented line to
 * standard error, printing nulls as (null); Error does exactly what Log does.
 */
namespace Singletons
{
	internal static class ExceptionLogger
	{
		public static void Log(System.Exception exception, params object[] context)
		{
			System.Console.Error.WriteLine(exception);
			foreach (object value in context)
				System.Console.Error.WriteLine("  " + (value ?? "(null)"));
		}

		public static void Error(System.Exception exception, params object[] context)
		{
			Log(exception, context);
		}
	}
}
