using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// One UI loop at a time: the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelvaTia.Tests
{
	// Runs the updater as Main runs it, in the test's output folder (its Application.StartupPath and working folder),
	// against an update server on 127.0.0.1: .exe files under Url (exe/), the others under Domain (files/).
	// The cross-thread check is on, so a control touched off the UI thread fails the run.
	sealed class UpdaterRun : IDisposable
	{
		public readonly string Folder = Application.StartupPath;
		public readonly Dictionary<string, string> Served = new Dictionary<string, string>();
		public Action<string> OnRequest = name => { };
		public readonly update Form;
		public string[] Rows;
		public int ProgressValue, ProgressMaximum;
		readonly HttpListener listener = new HttpListener();
		readonly string url;

		public UpdaterRun()
		{
			var free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
			free.Stop();
			listener.Prefixes.Add(url);
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
			Directory.SetCurrentDirectory(Folder);
			File.WriteAllText("started.sh", "#!/bin/sh\ntouch started\n");
			Process.Start("chmod", "+x started.sh").WaitForExit();
			File.Delete("started");
			Form = My.MyProject.Forms.update;
			Form.Load += (s, e) => Control.CheckForIllegalCrossThreadCalls = true;
			Form.Disposed += (s, e) => {
				Rows = Form.ListView1.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text).ToArray();
				ProgressValue = Form.ProgressBar1.Value;
				ProgressMaximum = Form.ProgressBar1.Maximum;
			};
		}

		void Serve()
		{
			while (listener.IsListening) {
				HttpListenerContext context;
				try {
					context = listener.GetContext();
				} catch (Exception) {
					return;
				}
				string name = context.Request.Url.AbsolutePath.TrimStart('/');
				OnRequest(name);
				string text;
				if (Served.TryGetValue(name, out text)) {
					byte[] body = Encoding.UTF8.GetBytes(text);
					context.Response.ContentLength64 = body.Length;
					context.Response.OutputStream.Write(body, 0, body.Length);
				} else {
					context.Response.StatusCode = 404;
				}
				context.Response.Close();
			}
		}

		// Writes UpFileList.xml listing these names and runs Main; a window still open after 20 s is closed.
		public void Run(params string[] names)
		{
			File.WriteAllText("UpFileList.xml", "<Xml><Url>" + url + "exe/</Url><Domain>" + url + "files/</Domain><RunExe>started.sh</RunExe><currentExe>update.exe</currentExe><Files>"
				+ string.Concat(names.Select(name => "<Itme Name=\"" + name + "\"/>")) + "</Files></Xml>");
			using (new System.Threading.Timer(state => {
				try {
					Form.BeginInvoke(new Action(Form.Close));
				} catch (Exception) {
				}
			}, null, 20000, Timeout.Infinite)) {
				update.Main();
			}
		}

		// Whether RunExe was started: its stand-in leaves the file "started" within a few seconds.
		public bool Started()
		{
			for (int i = 0; i < 50 && !File.Exists("started"); i++) {
				Thread.Sleep(100);
			}
			return File.Exists("started");
		}

		public void Dispose()
		{
			listener.Close();
		}
	}
}
