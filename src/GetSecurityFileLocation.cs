using System.Windows.Forms;

namespace SoapPanda
{
    // SKELETON - to be written
    public class GetSecurityFileLocation : Form
    {
        public string CertificateFileLocation { get; set; }
        public string CertificatePassword { get; set; }
    }
}
