/*
 * Plain pair of integers, from and to, with no behaviour.
 */
namespace AssemblyCSharp
{
	public class SideShowData
	{
		public int from;
		public int to;

	}
}
