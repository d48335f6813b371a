/*
 * Posts args[1] as plain text to args[0] and prints the reply.
 */
#:project ../src/Solvotro.Network.csproj
using Solvotro.Network.HttpRequest;

IWebClient client = new WebClient(args[0]);
client.AddOrUpdateHeader("Content-Type", "text/plain");
client.AddBody(args[1]);
Console.WriteLine(await client.GetData());
