// 总部模拟服务（head-office stand-in）：HttpListener + ASP.NET 宿主，提供 webservice/*.asmx 与 webservice/zip/ 下载
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace HeadOffice
{
    public static class Program
    {
        #region 启动

        /// <summary>
        /// mono bin/HeadOffice.exe [--port 8090] [--data 数据目录]
        /// </summary>
        public static int Main(string[] args)
        {
            int port = 8090;
            string dataDir = "headoffice-data";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--data") dataDir = args[i + 1];
            }

            // 应用目录 = bin 的上一级（webservice/*.asmx、data.sql 所在处）
            string binDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
            string appDir = Path.GetDirectoryName(binDir);
            dataDir = Path.GetFullPath(dataDir);
            string zipDir = Path.Combine(dataDir, "zip");
            Directory.CreateDirectory(zipDir);

            // 每次启动由 data.sql 重建总部库
            string dbFile = Path.Combine(dataDir, "headoffice.db");
            Db.Build(dbFile, File.ReadAllText(Path.Combine(appDir, "data.sql")));

            // ASP.NET 应用域经环境变量取得数据位置
            Environment.SetEnvironmentVariable(Db.DbEnv, dbFile);
            Environment.SetEnvironmentVariable(Db.ZipEnv, zipDir);
            AspHost host = (AspHost)ApplicationHost.CreateApplicationHost(typeof(AspHost), "/", appDir);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("HeadOffice stand-in listening on http://127.0.0.1:" + port + "/webservice/ (data " + dataDir + ")");

            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try
                {
                    Serve(ctx, host, zipDir);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    try { ctx.Response.StatusCode = 500; } catch { }
                }
                finally
                {
                    try { ctx.Response.Close(); } catch { }
                }
            }
        }

        #endregion

        #region 请求转发

        private static void Serve(HttpListenerContext ctx, AspHost host, string zipDir)
        {
            HttpListenerRequest req = ctx.Request;
            string path = req.Url.AbsolutePath;
            const string zipPrefix = "/webservice/zip/";

            if (path.StartsWith(zipPrefix, StringComparison.OrdinalIgnoreCase))
            {
                // 数据包下载：只取 zip 目录下的文件
                string name = Uri.UnescapeDataString(path.Substring(zipPrefix.Length));
                string file = Path.Combine(zipDir, name);
                if (name.Length == 0 || name != Path.GetFileName(name) || !File.Exists(file))
                {
                    ctx.Response.StatusCode = 404;
                    return;
                }
                byte[] data = File.ReadAllBytes(file);
                ctx.Response.ContentType = "application/zip";
                ctx.Response.ContentLength64 = data.Length;
                ctx.Response.OutputStream.Write(data, 0, data.Length);
                return;
            }

            byte[] body;
            using (MemoryStream ms = new MemoryStream())
            {
                req.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
            List<string> headers = new List<string>();
            foreach (string key in req.Headers.AllKeys)
            {
                headers.Add(key);
                headers.Add(req.Headers[key]);
            }

            int status;
            string[] respHeaders;
            string query = req.Url.Query.TrimStart('?');
            byte[] output = host.Process(req.HttpMethod, path.TrimStart('/'), query, headers.ToArray(), body, out status, out respHeaders);

            ctx.Response.StatusCode = status;
            for (int i = 0; i + 1 < respHeaders.Length; i += 2)
            {
                if (string.Equals(respHeaders[i], "Content-Length", StringComparison.OrdinalIgnoreCase)) continue;
                if (string.Equals(respHeaders[i], "Content-Type", StringComparison.OrdinalIgnoreCase))
                    ctx.Response.ContentType = respHeaders[i + 1];
                else
                    ctx.Response.AddHeader(respHeaders[i], respHeaders[i + 1]);
            }
            ctx.Response.ContentLength64 = output.Length;
            ctx.Response.OutputStream.Write(output, 0, output.Length);
        }

        #endregion
    }

    /// <summary>
    /// ASP.NET 应用域中的宿主对象：把一次请求交给 HttpRuntime 处理
    /// </summary>
    public class AspHost : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            // A null lease keeps this cross-domain host alive for good; under the default lease
            // the proxy held by Main would expire after an idle spell and later calls would fail.
            return null;
        }

        public byte[] Process(string verb, string page, string query, string[] headers, byte[] body, out int status, out string[] respHeaders)
        {
            Worker wr = new Worker(verb, page, query, headers, body);
            HttpRuntime.ProcessRequest(wr);
            // HttpRuntime.ProcessRequest can return before the page finishes, so wait for
            // EndOfRequest before reading status and output.
            wr.Done.WaitOne();
            status = wr.Status;
            respHeaders = wr.RespHeaders.ToArray();
            return wr.Output.ToArray();
        }
    }

    /// <summary>
    /// 带请求体与响应头的 SimpleWorkerRequest
    /// </summary>
    internal class Worker : SimpleWorkerRequest
    {
        private readonly string _verb;
        private readonly string _page;
        private readonly string _query;
        private readonly byte[] _body;
        private readonly Dictionary<string, string> _headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public int Status = 200;
        public readonly List<string> RespHeaders = new List<string>();
        public readonly MemoryStream Output = new MemoryStream();
        public readonly ManualResetEvent Done = new ManualResetEvent(false);

        public Worker(string verb, string page, string query, string[] headers, byte[] body)
            : base(page, query, TextWriter.Null)
        {
            _verb = verb;
            _page = page;
            _query = query;
            _body = body;
            for (int i = 0; i + 1 < headers.Length; i += 2)
            {
                _headers[headers[i]] = headers[i + 1];
            }
        }

        /// <summary>
        /// SimpleWorkerRequest always reports GET, so the verb is passed through here; otherwise
        /// SOAP POSTs to the .asmx pages would arrive as GET.
        /// </summary>
        public override string GetHttpVerbName() { return _verb; }

        // 页面路径含子目录（webservice/…），路径各项自行给出
        public override string GetUriPath() { return "/" + _page; }
        public override string GetFilePath() { return "/" + _page; }
        public override string GetPathInfo() { return ""; }
        public override string GetFilePathTranslated() { return Path.Combine(HttpRuntime.AppDomainAppPath, _page); }
        public override string GetQueryString() { return _query; }
        public override string GetRawUrl() { return "/" + _page + (_query.Length > 0 ? "?" + _query : ""); }

        public override string GetKnownRequestHeader(int index)
        {
            string value;
            return _headers.TryGetValue(GetKnownRequestHeaderName(index), out value) ? value : null;
        }

        public override string GetUnknownRequestHeader(string name)
        {
            string value;
            return _headers.TryGetValue(name, out value) ? value : null;
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            List<string[]> list = new List<string[]>();
            foreach (KeyValuePair<string, string> h in _headers)
            {
                if (GetKnownRequestHeaderIndex(h.Key) < 0) list.Add(new string[] { h.Key, h.Value });
            }
            return list.ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return _body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int GetTotalEntityBodyLength() { return _body.Length; }
        public override int GetPreloadedEntityBodyLength() { return _body.Length; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

        public override void SendStatus(int statusCode, string statusDescription) { Status = statusCode; }

        public override void SendKnownResponseHeader(int index, string value)
        {
            RespHeaders.Add(GetKnownResponseHeaderName(index));
            RespHeaders.Add(value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            RespHeaders.Add(name);
            RespHeaders.Add(value);
        }

        public override void SendResponseFromMemory(byte[] data, int length) { Output.Write(data, 0, length); }

        public override void FlushResponse(bool finalFlush) { }

        public override void EndOfRequest() { Done.Set(); }
    }
}
