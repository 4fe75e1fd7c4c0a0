using System;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace SoapPanda
{
	/// <summary>
	/// Class used to Log the SoapMessage before as well as after the serialization
	/// done through attribute decoration
	/// </summary>
	/// 
	[AttributeUsage(AttributeTargets.Method)]
	public class SoapLoggerAttribute : System.Web.Services.Protocols.SoapExtensionAttribute
	{
		/// <summary>
		/// Used unless Filename is set on the attribute.
		/// </summary>
		private string filename = @"c:\log.txt";
		private int priority;

		public override System.Type ExtensionType
        {
			// ASP.NET creates a SoapLogger for each method marked with this attribute. Priority
			// orders it among other extensions.
			get { return typeof(SoapLogger); }
		}

		public override int Priority
        {
			get { return priority; }
			set { priority = value; }
		}	

		public string Filename
        {
			get { return filename; }
			set { filename = value; }
		}
	}
}
