/*
 * Runs WebClient against a local HttpListener: checks the request it sends and the reply, and that
 * failures give an empty string.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Solvotro.Network.HttpRequest;
using Xunit;
using WebClient = Solvotro.Network.HttpRequest.WebClient;

namespace Solvotro.Network.Tests
{
	public class WebClientTests
	{
		static string FreeUrl()
		{
			// Port 0 makes the OS pick an unused port, which is read back and released for
			// HttpListener to claim.
			var socket = new TcpListener(IPAddress.Loopback, 0);
			socket.Start();
			int port = ((IPEndPoint)socket.LocalEndpoint).Port;
			socket.Stop();
			return $"http://127.0.0.1:{port}/";
		}

		[Theory]
		[InlineData("hello")]
		[InlineData(null)]
		public async Task PostsBodyAndHeadersAndReturnsReply(string body)
		{
			string url = FreeUrl();
			using var listener = new HttpListener();
			listener.Prefixes.Add(url);
			listener.Start();
			IWebClient client = new WebClient(url);
			client.AddOrUpdateHeader("Content-Type", "text/plain");
			client.AddOrUpdateHeader("X-Id", "1");
			// The second X-Id replaces the first, asserted as "2" below.
			client.AddOrUpdateHeader("X-Id", "2");
			client.AddBody(body);
			// Left pending until the listener answers below.
			Task<string> reply = client.GetData();

			var context = await listener.GetContextAsync().WaitAsync(TimeSpan.FromSeconds(10));
			Assert.Equal("POST", context.Request.HttpMethod);
			Assert.Equal("text/plain", context.Request.ContentType);
			Assert.Equal("2", context.Request.Headers["X-Id"]);
			// A null body arrives as an empty one.
			Assert.Equal(body ?? "", new StreamReader(context.Request.InputStream).ReadToEnd());
			context.Response.OutputStream.Write(Encoding.UTF8.GetBytes("reply"));
			context.Response.Close();
			Assert.Equal("reply", await reply);
		}

		[Fact]
		public async Task FailureResolvesToEmptyString()
		{
			Assert.Equal("", await new WebClient("not a url").GetData());
			// Nothing listens on a free port, so the connection fails.
			Assert.Equal("", await new WebClient(FreeUrl()).GetData());
		}
	}
}
