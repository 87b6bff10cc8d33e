// Stand-in for the licensing web service and the application server that the programs call:
// one small HTTP program on 127.0.0.1. It records every crash report it is sent (the licensing
// service's SOAP ReportError operation, and the server proxy's POST to /ReportError) by appending
// it to the record file, and refuses every licence request: activations end in Failed, no licence
// is available and no version is known.
// Usage: Service.exe <port> <record file>
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace Service
{
	public static class Program
	{
		const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

		static readonly string[] s_RefusedActivations = { "Activate", "Deactivate", "GetCurrentLicense", "ActivateNoContact", "ActivateWithKey", "DeactivateWithKey" };

		public static void Main(string[] args)
		{
			if (args.Length != 2)
			{
				Console.Error.WriteLine("Usage: Service.exe <port> <record file>");
				Environment.Exit(2);
			}

			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
			listener.Start();
			Console.WriteLine("Listening on 127.0.0.1:" + args[0] + ", recording to " + args[1]);

			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				try
				{
					Handle(context, args[1]);
				}
				catch (Exception ex)
				{
					Console.Error.WriteLine(ex);
					context.Response.StatusCode = 500;
				}
				context.Response.Close();
			}
		}

		static void Handle(HttpListenerContext context, string recordFile)
		{
			string body;
			using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
				body = reader.ReadToEnd();

			if (context.Request.Headers["SOAPAction"] == null)
			{
				// The server proxy posts the report as the request body.
				Record(recordFile, "server", body);
				return;
			}

			XmlDocument request = new XmlDocument();
			request.LoadXml(body);
			XmlElement operation = (XmlElement)request.GetElementsByTagName("Body", SoapNamespace)[0].FirstChild;
			Console.WriteLine(operation.LocalName);

			string result;
			if (operation.LocalName == "ReportError")
			{
				Record(recordFile, "licensing", operation["content", operation.NamespaceURI].InnerText);
				result = "";
			}
			else if (Array.IndexOf(s_RefusedActivations, operation.LocalName) != -1)
				result = Element(operation.LocalName + "Result", "Failed");
			else if (operation.LocalName == "GetAvailableLicenses")
				result = Element("GetAvailableLicensesResult", "");
			else
				result = "";

			string response = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNamespace + "\"><soap:Body>" +
				"<" + operation.LocalName + "Response xmlns=\"" + operation.NamespaceURI + "\">" + result + "</" + operation.LocalName + "Response>" +
				"</soap:Body></soap:Envelope>";
			byte[] bytes = Encoding.UTF8.GetBytes(response);
			context.Response.ContentType = "text/xml; charset=utf-8";
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		}

		static string Element(string name, string text)
		{
			return "<" + name + ">" + text + "</" + name + ">";
		}

		static void Record(string recordFile, string source, string report)
		{
			File.AppendAllText(recordFile, "=== " + source + " report ===" + Environment.NewLine + report + Environment.NewLine);
		}
	}
}
