// Stand-in for the maker's contact service, a server that can't be had here. It listens on the
// address given (default: the program's setting, http://localhost:8731/contact/), appends each
// form it receives to a file as one line of name=value pairs, and answers OK.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace ContactService
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://localhost:8731/contact/";
            string file = args.Length > 1 ? args[1] : "contacts.txt";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Contact service stand-in on " + prefix + ", writing to " + Path.GetFullPath(file));
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                NameValueCollection form = HttpUtility.ParseQueryString(body);
                StringBuilder line = new StringBuilder(DateTime.Now.ToString("s"));
                foreach (string key in form.AllKeys)
                {
                    line.Append('\t').Append(key).Append('=').Append(form[key]);
                }
                File.AppendAllText(file, line.AppendLine().ToString());
                byte[] answer = Encoding.UTF8.GetBytes("OK");
                context.Response.ContentType = "text/plain";
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }
    }
}
