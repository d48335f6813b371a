/*
 * Sends a POST to a fixed URL with stored headers and a UTF-8 body, returning the response text,
 * or an empty string on any failure. Headers and body live in fields, so they must be set before
 * GetData, which reads them on each call.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace Solvotro.Network.HttpRequest
{
	public class WebClient: IWebClient
	{		
		string mStrBody;
		Dictionary<string, string> mLstHeader;
		string mStrURL;

		public WebClient(string URL)
		{
			mStrURL = URL;
		}

		public void AddBody(string body)
		{
			mStrBody = body;
		}

		public void AddOrUpdateHeader(string header, string value)
		{
			// The dictionary is created on first use, so null means no headers were added, which
			// GetData checks.
			if (mLstHeader == null)
			{
				mLstHeader = new Dictionary<string, string>();
			}

			mLstHeader[header] = value;
		}

		public async Task<string> GetData()
		{
			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(mStrURL);
				request.AllowReadStreamBuffering = false;
				request.Method = "POST";

				if (mLstHeader != null)
				{
					foreach (var data in mLstHeader)
					{
						try
						{
							// Content-Type goes through its own property, because HttpWebRequest
							// rejects it in Headers; any header that throws is skipped.
							if (data.Key == "Content-Type")
							{
								request.ContentType = data.Value;
							}
							else
							{
								request.Headers[data.Key] = data.Value;
							}
						}
						catch (Exception e) { }
					}
				}

				try
				{
					// A null body becomes an empty string, so GetBytes gets a value and a
					// zero-length body is still written.
					if (string.IsNullOrEmpty(mStrBody))
					{
						mStrBody = "";

					}

					using (var stream = await request.GetRequestStreamAsync())
					{
						byte[] postBytes = Encoding.UTF8.GetBytes(mStrBody);

						await stream.WriteAsync(postBytes, 0, postBytes.Length);
						await stream.FlushAsync();
					}

					using (var reader = new System.IO.StreamReader((await request.GetResponseAsync()).GetResponseStream()))
					{
						return reader.ReadToEnd();
					}
				}

				catch (Exception e)
				{
					return "";
				}
			}
			catch (Exception e)
			{
				return "";
			}
		}
	}
}
