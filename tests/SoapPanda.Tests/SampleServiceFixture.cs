using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SoapPanda.Tests {
	/// <summary>
	/// Runs the sample service (`mono SampleService.exe PORT [USER PASSWORD]`) on a free 127.0.0.1
	/// port for a test class, and keeps the lines it prints: each request envelope it receives.
	/// </summary>
	public class SampleServiceFixture : IDisposable {
		private readonly Process process = new Process();
		private readonly List<string> lines = new List<string>();
		public readonly string Url;

		public SampleServiceFixture() : this(null, null) {
		}

		/// <summary>
		/// With a user and password the service asks for Basic authentication.
		/// </summary>
		protected SampleServiceFixture(string user, string password) {
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint) probe.LocalEndpoint).Port;
			probe.Stop();
			Url = string.Format("http://127.0.0.1:{0}/Service.asmx", port);
			process.StartInfo = new ProcessStartInfo("mono", string.Join(" ", "SampleService.exe", port, user, password).Trim());
			process.StartInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
			process.StartInfo.UseShellExecute = false;
			process.StartInfo.RedirectStandardOutput = true;
			ManualResetEvent listening = new ManualResetEvent(false);
			process.OutputDataReceived += (sender, e) => {
				if (e.Data == null) {
					return;
				}
				lock (lines) {
					lines.Add(e.Data);
				}
				if (e.Data.StartsWith("listening on")) {
					listening.Set();
				}
			};
			process.Start();
			process.BeginOutputReadLine();
			if (!listening.WaitOne(30000)) {
				Dispose();
				throw new TimeoutException("The sample service did not start listening: " + Output);
			}
		}

		public string WsdlUrl {
			get { return Url + "?wsdl"; }
		}

		public string Output {
			get {
				lock (lines) {
					return string.Join("\n", lines);
				}
			}
		}

		/// <summary>
		/// The service prints a request while the caller may already have its reply: waits up to
		/// ten seconds for the text, then returns all the output.
		/// </summary>
		public string WaitForOutput(string text) {
			for (int i = 0; i < 100 && !Output.Contains(text); i++) {
				Thread.Sleep(100);
			}
			return Output;
		}

		public void Dispose() {
			if (!process.HasExited) {
				process.Kill();
			}
			process.WaitForExit();
			process.Dispose();
		}
	}
}
