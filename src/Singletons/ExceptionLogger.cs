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

		public static void Report2(System.Exception exception, object first, object second)
		{
			Log(exception, first, second);
		}

		public static void Report3(System.Exception exception, object first, object second, object third)
		{
			Log(exception, first, second, third);
		}

		public static void Error(System.Exception exception, params object[] context)
		{
			Log(exception, context);
		}
	}
}
