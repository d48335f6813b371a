// Stand-in for the remote server: answers each request with the Content-Type and body it received.
using System.Net;
using System.Text;

var listener = new HttpListener();
listener.Prefixes.Add(args[0]);
listener.Start();
while (true)
{
	var context = await listener.GetContextAsync();
	string body = new StreamReader(context.Request.InputStream).ReadToEnd();
	context.Response.OutputStream.Write(Encoding.UTF8.GetBytes($"{context.Request.ContentType}: {body}"));
	context.Response.Close();
}
