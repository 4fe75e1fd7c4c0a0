/*
 * Checks that a call signed with a client certificate carries a WS-Security header that verifies.
 * The test makes a self-signed certificate with openssl in a temp folder, exports it with its key
 * as a password-protected .pfx, and the dialog hook gives that file to the security-file dialog.
 * After two Repeat calls it takes the second envelope from the service's printed output and checks
 * that there is exactly one wsse:Security element. It then verifies the signature with the
 * certificate's public key through WsuSignedXml, and checks that one signed reference names the
 * body's wsu:Id.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace SoapPanda.Tests {
	public class SecurityHeaderTests : IClassFixture<SampleServiceFixture> {
		/// <summary>
		/// Namespace of the wsu:Id attribute, used both by the lookup in WsuSignedXml and when
		/// reading the body's Id.
		/// </summary>
		private const string Wsu = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
		private readonly SampleServiceFixture service;

		public SecurityHeaderTests(SampleServiceFixture service) {
			this.service = service;
		}

		/// <summary>
		/// SignedXml finds only plain Id attributes; WS-Security names the signed parts by wsu:Id.
		/// </summary>
		private class WsuSignedXml : SignedXml {
			public WsuSignedXml(XmlDocument document) : base(document) {
			}

			public override XmlElement GetIdElement(XmlDocument document, string idValue) {
				XmlNamespaceManager names = new XmlNamespaceManager(document.NameTable);
				names.AddNamespace("wsu", Wsu);
				// SignedXml passes the reference's id without its leading #, and the XPath matches
				// any element whose wsu:Id equals it.
				return (XmlElement) document.SelectSingleNode("//*[@wsu:Id='" + idValue + "']", names);
			}
		}

		/// <summary>
		/// Runs openssl in the given folder and fails the test on a non-zero exit code. Standard
		/// error is read to its end before WaitForExit, so a full pipe cannot stall the child
		/// process.
		/// </summary>
		private static void Openssl(string arguments, string folder) {
			ProcessStartInfo start = new ProcessStartInfo("openssl", arguments);
			start.WorkingDirectory = folder;
			start.UseShellExecute = false;
			start.RedirectStandardError = true;
			using (Process process = Process.Start(start)) {
				process.StandardError.ReadToEnd();
				process.WaitForExit();
				Assert.Equal(0, process.ExitCode);
			}
		}

		/// <summary>
		/// Soap > Add Security Header with a .pfx and its password, then Invoke Method twice: the
		/// service gets one wsse:Security header whose signature over the body and the timestamp
		/// verifies with the certificate, and the call still gets its reply.
		/// </summary>
		[Fact]
		public void SignedCallCarriesVerifiableSecurityHeader() {
			string folder = Path.Combine(Path.GetTempPath(), "SecurityHeaderTests");
			Directory.CreateDirectory(folder);
			// -nodes leaves the key unencrypted, so the export below needs no pass phrase for it,
			// and -subj supplies the subject so openssl asks no questions.
			Openssl("req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 1 -subj /CN=SoapPanda", folder);
			// Mono reads only the legacy PKCS#12 encryption of OpenSSL 3.
			Openssl("pkcs12 -export -legacy -in cert.pem -inkey key.pem -out cert.pfx -passout pass:secret", folder);

			Ui.Run(() => {
				using (Dialogs dialogs = new Dialogs(dialog => {
					if (dialog is GetSecurityFileLocation) {
						Ui.Get<TextBox>(dialog, "txtFile").Text = Path.Combine(folder, "cert.pfx");
						Ui.Get<TextBox>(dialog, "txtPassword").Text = "secret";
						dialog.DialogResult = DialogResult.OK;
					}
				})) {
					MdiForm mdi = Ui.ShowMain();
					MainForm form = mdi.NewTestPlan("SecurePlan", service.WsdlUrl, service.Url, "", "", true);
					// The hook fills in the file and password and sets DialogResult to OK, so the
					// form is expected to hold a ClientToken afterwards.
					Ui.Call(form, "addSecurityHeaderToolStripMenuItem_Click", null, null);
					Assert.NotNull(form.ClientToken);
					TreeView tree = Ui.Get<TreeView>(form, "treeView1");
					tree.ExpandAll();
					tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(Descendants).Single(n => n.Text == "Repeat");
					MethodPanel panel = Ui.Get<MethodPanel>(form, "panel1");
					panel.Controls["count_txt"].Text = "2";
					panel.Controls["text_txt"].Text = "first";
					// The first call, with text "first", uses the token once before the call that
					// is inspected; only the "signed" envelope is checked below.
					Ui.Call(form, "InvokeMethod_Click", null, null);
					panel.Controls["text_txt"].Text = "signed";
					Ui.Call(form, "InvokeMethod_Click", null, null);
					Assert.Empty(dialogs.Messages);
					Assert.Equal("signedsigned", Ui.Get<object>(form, "responseObject"));
				}
			});

			// Single needs exactly one printed line with the second call's text, which the first
			// call's "first" cannot match.
			string envelope = service.WaitForOutput("<text>signed</text>").Split('\n').Single(line => line.Contains("<text>signed</text>"));
			XmlDocument document = new XmlDocument();
			// Whitespace is kept because the digests cover the exact text; dropping it could make
			// a valid signature fail to verify.
			document.PreserveWhitespace = true;
			document.LoadXml(envelope);
			XmlNamespaceManager names = new XmlNamespaceManager(document.NameTable);
			names.AddNamespace("wsse", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
			names.AddNamespace("ds", SignedXml.XmlDsigNamespaceUrl);
			names.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
			// Exactly one header is allowed, so a header added again on the repeated call would
			// show up as a count of 2.
			Assert.Equal(1, document.SelectNodes("//wsse:Security", names).Count);
			SignedXml signature = new WsuSignedXml(document);
			signature.LoadXml((XmlElement) document.SelectSingleNode("//wsse:Security/ds:Signature", names));
			// CheckSignature checks the SignedInfo signature and each reference's digest, and
			// resolves each #id through the GetIdElement override.
			Assert.True(signature.CheckSignature(new X509Certificate2(Path.Combine(folder, "cert.pem")).PublicKey.Key));
			string bodyId = ((XmlElement) document.SelectSingleNode("//soap:Body", names)).GetAttribute("Id", Wsu);
			// Verification alone would also pass for a signature over other parts, so one
			// reference must name the body by its wsu:Id.
			Assert.Contains(signature.SignedInfo.References.Cast<Reference>(), reference => reference.Uri == "#" + bodyId);
		}

		/// <summary>
		/// Yields the node, then all its descendants depth first, so Repeat is found at any depth
		/// of the tree.
		/// </summary>
		private static System.Collections.Generic.IEnumerable<TreeNode> Descendants(TreeNode node) {
			return new[] { node }.Concat(node.Nodes.Cast<TreeNode>().SelectMany(Descendants));
		}
	}
}
