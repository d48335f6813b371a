/*
 * Declares a client contract: set headers and body, then fetch response text asynchronously.
 */
using System.Threading.Tasks;

namespace Solvotro.Network.HttpRequest
{
	public interface IWebClient
	{
		void AddOrUpdateHeader(string header, string value);
		void AddBody(string body);
		Task<string> GetData();
	}

	enum Method
	{
		Post,
		Get
	}
}
