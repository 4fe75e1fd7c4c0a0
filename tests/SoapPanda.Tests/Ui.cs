using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace SoapPanda.Tests {
	/// <summary>
	/// Windows Forms under Mono is not thread-safe, so all the Windows Forms work of a test runs
	/// in Run, on one dedicated STA thread.
	/// </summary>
	public static class Ui {
		private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>
		/// Runs the body on a new STA thread, disposes the forms it left open and rethrows its
		/// exception. A body still running after two minutes fails the test instead of hanging
		/// the run.
		/// </summary>
		public static void Run(Action body) {
			Exception error = null;
			Thread thread = new Thread(() => {
				try {
					// Mono starts a timer only on a thread that has a message queue already.
					Application.DoEvents();
					body();
				}
				catch (Exception e) {
					error = e;
				}
				finally {
					foreach (Form form in Application.OpenForms.Cast<Form>().ToArray()) {
						form.Dispose();
					}
				}
			});
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			if (!thread.Join(TimeSpan.FromMinutes(2))) {
				throw new TimeoutException("The test body did not end; a dialog may be waiting for an answer.");
			}
			if (error != null) {
				ExceptionDispatchInfo.Capture(error).Throw();
			}
		}

		/// <summary>
		/// Opens the main window as Program.Main does.
		/// </summary>
		public static MdiForm ShowMain() {
			MdiForm mdi = new MdiForm();
			mdi.Show();
			Pump();
			return mdi;
		}

		public static void Pump() {
			for (int i = 0; i < 10; i++) {
				Application.DoEvents();
			}
		}

		/// <summary>
		/// A private field of a form, such as MainForm's treeView1 or panel1.
		/// </summary>
		public static T Get<T>(object target, string field) {
			return (T) target.GetType().GetField(field, Members).GetValue(target);
		}

		/// <summary>
		/// Calls a private method, such as a click handler, and rethrows what it throws.
		/// </summary>
		public static object Call(object target, string method, params object[] args) {
			try {
				return target.GetType().GetMethod(method, Members).Invoke(target, args);
			}
			catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
	}

	/// <summary>
	/// Answers the modal forms that the code under test opens, so that a test never hangs: while
	/// it lives, each modal form (MessageBox included: Mono shows it as a Form) is handed once to
	/// the answer, which may fill it and close it; a form the answer leaves open is cancelled.
	/// The text of each MessageBox is kept in Messages.
	/// </summary>
	public sealed class Dialogs : IDisposable {
		private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
		private readonly HashSet<Form> answered = new HashSet<Form>();
		public readonly List<string> Messages = new List<string>();

		public Dialogs(Action<Form> answer = null) {
			timer.Interval = 100;
			timer.Tick += delegate {
				foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && answered.Add(f)).ToArray()) {
					FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
					if (text != null) {
						Messages.Add((string) text.GetValue(form));
					}
					// Answered from the message loop rather than in the tick, so that a dialog the
					// answer opens in turn is seen by the next tick.
					form.BeginInvoke((Action) delegate {
						if (answer != null) {
							answer(form);
						}
						if (form.DialogResult == DialogResult.None) {
							form.DialogResult = DialogResult.Cancel;
						}
					});
				}
			};
			timer.Start();
		}

		public void Dispose() {
			timer.Dispose();
		}
	}
}
