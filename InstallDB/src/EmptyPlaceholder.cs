/*
 * Declares a public class holding nothing but an empty constructor.
 */
namespace InstallDB
{
	public class EmptyPlaceholder
	{
		public EmptyPlaceholder ()
		{
		}
	}
}
