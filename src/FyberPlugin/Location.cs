/*
 * A longitude and latitude pair in the FyberPlugin namespace.
 */
namespace FyberPlugin
{
	public class Location
	{
		public double Long { get; set; }
		public double Lat { get; set; }
	}
}
