/*
 * Declares a parameterless void callback type for signalling that an action has finished.
 */
namespace AssemblyCSharp
{
	public class Delegates
	{
		public Delegates ()
		{
		}


		public delegate void ActionFinish();

	}
}
