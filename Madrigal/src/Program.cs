namespace Madrigal
{
#if WINDOWS || XBOX
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main(string[] args)
		{
			using (OpenNeuz game = new OpenNeuz())
			{
				game.Run();
			}
		}
	}
#endif
}
