/*
 * Declares an empty public class with only a parameterless constructor.
 */
namespace Solvotro.Network
{
	public class NetworkMarker
	{
		public NetworkMarker()
		{
		}
	}
}
