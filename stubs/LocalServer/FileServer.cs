// Stand-in for the web servers the programs fetch from (the update server of RendaVio, the advert feed, video feeds,
// map images and web pages): serves the files of one folder over HTTP to this machine.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace LocalServer
{
    /// <summary>
    /// Serves the files under one folder for any host name. A request for http://host/a/b is answered with
    /// folder/host/a/b when that file exists, else with folder/a/b. The programs reach it as an HTTP proxy
    /// (absolute URIs that keep the original host) or directly.
    /// </summary>
    public class FileServer : IDisposable
    {
        #region Instance variables
        private readonly HttpListener listener = new HttpListener();
        private readonly string root;
        #endregion

        #region Constructor
        /// <summary>
        /// Prepares a server for the folder on the port.
        /// </summary>
        /// <param name="port">The TCP port.</param>
        /// <param name="folder">The folder whose files are served.</param>
        public FileServer(int port, string folder)
        {
            this.root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Any host name must match, so the prefix takes every address; requests from other machines are refused.
            this.listener.Prefixes.Add(string.Format("http://*:{0}/", port));
        }
        #endregion

        #region Methods
        /// <summary>
        /// Starts answering requests on a background thread.
        /// </summary>
        public void Start()
        {
            this.listener.Start();
            Thread thread = new Thread(this.Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Stops the server.
        /// </summary>
        public void Dispose()
        {
            this.listener.Close();
        }

        private void Serve()
        {
            while (this.listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = this.listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                try
                {
                    this.Answer(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("{0}: {1}", context.Request.Url, ex.Message);
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            string file = this.FindFile(context.Request.Url);

            if (!IPAddress.IsLoopback(context.Request.RemoteEndPoint.Address))
            {
                response.StatusCode = 403;
            }
            else if (file == null)
            {
                response.StatusCode = 404;
            }
            else
            {
                byte[] data = File.ReadAllBytes(file);
                response.ContentType = ContentType(file);
                response.ContentLength64 = data.Length;
                response.OutputStream.Write(data, 0, data.Length);
            }

            Console.WriteLine("{0} {1} {2}", response.StatusCode, context.Request.HttpMethod, context.Request.Url);
            response.Close();
        }

        /// <summary>
        /// The served file for a URL: under a folder named after the host first, then by the path alone.
        /// </summary>
        /// <param name="url">The requested URL.</param>
        /// <returns>The full file name, or null when there is none within the folder.</returns>
        private string FindFile(Uri url)
        {
            string path = Uri.UnescapeDataString(url.AbsolutePath).TrimStart('/').Replace('/', Path.DirectorySeparatorChar);
            foreach (string candidate in new[] { Path.Combine(this.root, url.Host, path), Path.Combine(this.root, path) })
            {
                string full = Path.GetFullPath(candidate);
                if (full.StartsWith(this.root, StringComparison.Ordinal) && File.Exists(full))
                {
                    return full;
                }
            }

            return null;
        }

        private static string ContentType(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".xml":
                    return "text/xml";
                case ".htm":
                case ".html":
                    return "text/html";
                case ".png":
                    return "image/png";
                case ".jpg":
                    return "image/jpeg";
                default:
                    return "application/octet-stream";
            }
        }

        /// <summary>
        /// Serves a folder until the process is stopped: LocalServer.exe PORT FOLDER.
        /// </summary>
        /// <param name="args">The port and the folder.</param>
        /// <returns>The exit code.</returns>
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: mono LocalServer.exe PORT FOLDER");
                return 2;
            }

            FileServer server = new FileServer(int.Parse(args[0]), args[1]);
            server.Start();
            Console.WriteLine("Serving {0} on http://127.0.0.1:{1}/ (Ctrl+C stops)", server.root, args[0]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
        #endregion
    }
}
