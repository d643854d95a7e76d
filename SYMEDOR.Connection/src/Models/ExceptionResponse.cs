/*
 * A holder with a single settable string, Content.
 */
namespace SYMEDOR.Connection.Models
{
	public class ExceptionResponse
	{
		public string Content { get; set; }
	}
}
