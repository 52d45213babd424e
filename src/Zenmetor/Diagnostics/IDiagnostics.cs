/*
 * Declares IDiagnostics with a nested, empty IModeFactory interface.
 */
namespace Zenmetor.Diagnostics
{
	public interface IDiagnostics
	{
		public interface IModeFactory
		{
		}
	}
}
