// Stands in for the web server that receives the error reports of IS.ErrorHandler.GlobalErrorHandlerForm:
// its "Send report" button posts "report=<text>" (application/x-www-form-urlencoded, cp1252,
// HTTP/1.0) through modHTTPRequest.PostHtmlPage to the appSettings "ErrorReportUrl" of the program,
// by default http://127.0.0.1:8390/. The real address and answer are not known.
// Usage: dotnet run --project stubs/ErrorReports -- [port, default 8390] [folder, default ./ErrorReports]
// Each POST is stored in its own file in the folder and answered 200; GET answers a short text.
using System.Net;
using System.Text;
using System.Web;

Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
Encoding cp1252 = Encoding.GetEncoding(1252);
int port = args.Length > 0 ? int.Parse(args[0]) : 8390;
string folder = Path.GetFullPath(args.Length > 1 ? args[1] : "ErrorReports");
Directory.CreateDirectory(folder);

var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{port}/");
listener.Start();
Console.WriteLine($"ErrorReports on http://127.0.0.1:{port}/, storing reports in {folder}");

int count = 0;
while (true)
{
    HttpListenerContext context = listener.GetContext();
    string answer;
    try
    {
        if (context.Request.HttpMethod == "POST")
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, cp1252))
                body = reader.ReadToEnd();

            // the form field "report" when the body is a form, else the body as it came
            string report = HttpUtility.ParseQueryString(body)["report"] ?? body;
            string file = Path.Combine(folder, $"report-{DateTime.Now:yyyyMMdd-HHmmss-fff}-{++count}.txt");
            File.WriteAllText(file, report);
            Console.WriteLine($"stored {file} ({report.Length} characters)");
            answer = "OK " + Path.GetFileName(file);
        }
        else
        {
            answer = "ErrorReports: POST a report (form field \"report\") to store it.";
        }
        context.Response.StatusCode = 200;
    }
    catch (Exception ex)
    {
        Console.WriteLine("failed: " + ex.Message);
        context.Response.StatusCode = 500;
        answer = ex.Message;
    }
    byte[] bytes = cp1252.GetBytes(answer);
    context.Response.ContentType = "text/plain; charset=windows-1252";
    context.Response.ContentLength64 = bytes.Length;
    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
    context.Response.Close();
}
