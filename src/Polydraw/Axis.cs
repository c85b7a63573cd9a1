/*
 * Axes numbered zero to two: Forward, then Right, then Up.
 */
namespace Polydraw
{
		public enum Axis
		{
				Forward = 0,
				Right,
				Up
		}
}
