/*
 * Fetches text over HTTP and reads the Internet Explorer proxy settings from the registry. The GET
 * and POST methods each build an HttpWebRequest with the same settings (HTTP/1.0, no keep-alive,
 * up to 10 redirects, 15-second timeout) and then read the whole response body as code page 1252
 * text into one string. POST writes the form body and closes its writer before asking for the
 * response. Errors from creating the request and from I/O go back to the caller, while errors from
 * closing streams are ignored. The HTTP methods do not call the proxy helpers.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using Microsoft.Win32;

namespace IS.ErrorHandler
{
	sealed class modHTTPRequest
	{
		public static bool IEProxyEnabled()
		{
			try {
				// Reads from HKEY_CURRENT_CONFIG; a missing key makes OpenSubKey return null, and
				// the exception that follows is caught, so the result is false.
				RegistryKey objRegistry = Registry.CurrentConfig.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings");
				// Any nonzero value counts as enabled; a value that is not an int fails the cast
				// and also gives false.
				return ((int)(objRegistry.GetValue("ProxyEnable", 0))) != 0;
			}
			catch (Exception ex) {
				return false;
			}
		}

		public static string IEProxy()
		{
			try {
				RegistryKey objRegistry = Registry.CurrentConfig.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings");
				// Returns the stored proxy text unchanged, or an empty string when the value or
				// key is missing or the read fails.
				return (string)objRegistry.GetValue("ProxyServer", "");
			}
			catch (Exception ex) {
				return "";
			}
		}

		public static string GetHtmlPage(string url)
		{
			// Without an explicit agent, the literal text "User-Agent" is sent as the agent value.
			return GetHtmlPage(url, "User-Agent");
		}

		public static string GetHtmlPage(string url, string UserAgent)
		{
			HttpWebRequest objWebRequest = null;
			try {
				objWebRequest = (HttpWebRequest)WebRequest.Create(url);
			}
			catch (Exception ex) {
				throw ex;
			}

			StreamReader webstream = null;
			var encode = Encoding.GetEncoding(1252);

			objWebRequest.KeepAlive = false;
			objWebRequest.ProtocolVersion = HttpVersion.Version10;
			objWebRequest.Method = "GET";
			objWebRequest.AllowAutoRedirect = true;
			objWebRequest.MaximumAutomaticRedirections = 10;
			// 15 seconds becomes 15000 milliseconds.
			objWebRequest.Timeout = (int)(new TimeSpan(0, 0, 15)).TotalMilliseconds;
			objWebRequest.UserAgent = UserAgent;

			try {
				HttpWebResponse objWebResponse = (HttpWebResponse)objWebRequest.GetResponse();

				Stream s = objWebResponse.GetResponseStream();

				webstream = new StreamReader(s, encode);

				var sb = new StringBuilder();
				var buff = new char[256 + 1];
				// Reads at most 256 chars per pass and appends each chunk until Read returns 0 at
				// the end of the stream.
				int numread = webstream.Read(buff, 0, 256);
				while (numread > 0)
				{
					string str = new string(buff, 0, numread);
					sb.Append(str);
					numread = webstream.Read(buff, 0, 256);
				}

				return sb.ToString();
			}
			catch (Exception ex) {
				throw ex;
			}
			finally {
				// Errors from closing are swallowed so they cannot replace the returned text or
				// the exception already thrown.
				try {
					if (webstream != null) {
						webstream.Close();
						webstream = null;
					}
				}
				catch (Exception ex) {
					// Don't do anything
				}
			}
		}

		public static string PostHtmlPage(string url, string rparams)
		{
			// Without an explicit agent, the literal text "User-Agent" is sent as the agent value.
			return PostHtmlPage(url, rparams, "User-Agent");
		}

		public static string PostHtmlPage(string url, string rparams, string UserAgent)
		{
			StreamWriter webwriter = null;
			StreamReader webstream = null;

			HttpWebRequest objWebRequest = null;
			try {
				objWebRequest = (HttpWebRequest)WebRequest.Create(url);
			}
			catch (Exception ex) {
				throw ex;
			}

			var encode = Encoding.GetEncoding(1252);

			objWebRequest.KeepAlive = false;
			objWebRequest.ProtocolVersion = HttpVersion.Version10;
			objWebRequest.Method = "POST";
			objWebRequest.ContentType = "application/x-www-form-urlencoded";
			objWebRequest.ContentLength = rparams.Length;
			objWebRequest.AllowAutoRedirect = true;
			objWebRequest.MaximumAutomaticRedirections = 10;
			objWebRequest.Timeout = (int)(new TimeSpan(0, 0, 15)).TotalMilliseconds;
			objWebRequest.UserAgent = UserAgent;

			try {
				// The writer encodes rparams with the same code page 1252 used for reading the
				// reply.
				webwriter = new StreamWriter(objWebRequest.GetRequestStream(), encode);

				webwriter.Write(rparams);
				webwriter.Flush();
			}
			catch (Exception ex) {
				throw ex;
			}
			finally {
				try {
					if (webwriter != null) {
						// Closing the writer closes the request stream, which has to happen before
						// GetResponse further down.
						webwriter.Close();
						webwriter = null;
					}
				}
				catch (Exception ex) {
					// Don't do anything
				}
			}

			try {
				HttpWebResponse objWebResponse = (HttpWebResponse)objWebRequest.GetResponse();

				Stream s = objWebResponse.GetResponseStream();

				webstream = new StreamReader(s, encode);

				var sb = new StringBuilder();
				var buff = new char[256 + 1];
				int numread = webstream.Read(buff, 0, 256);
				while (numread > 0)
				{
					string str = new string(buff, 0, numread);
					sb.Append(str);
					numread = webstream.Read(buff, 0, 256);
				}

				return sb.ToString();
			}
			catch (Exception ex) {
				throw ex;
			}
			finally {
				try {
					if (webstream != null) {
						webstream.Close();
						webstream = null;
					}
				}
				catch (Exception ex) {
					// Don't do anything
				}
			}
		}

	}
}
